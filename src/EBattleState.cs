/// <summary>
/// States follow battle order from NONE to END.
/// </summary>
public enum EBattleState {
	NONE 		,	//未初始化
	INIT 		,	//已初始化
	FORMATIONS	,	//主将位置确定中
	PREPARING	,	//战斗预制中
	FIGHTING	,	//战斗中
	END			,//结算中
}
