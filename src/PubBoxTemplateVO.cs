using System;
/// <summary>
/// Recruit box odds, with a luck value and its cap.
/// </summary>
[Serializable]
public class PubBoxTemplateVO
{
	public int ID;
	/// <summary>
	/// 酒馆抽卡ID
	/// </summary>
	public int recruitID;
	
	
	
	/// <summary>
	/// 酒馆装箱ID
	/// </summary>
	public int boxID;
	
	
	
	/// <summary>
	/// 英雄箱子几率
	/// </summary>
	public int boxOdds;
	
	
	
	/// <summary>
	/// 伏妖系数
	/// </summary>
	public int luck;
	
	
	
	/// <summary>
	/// 伏妖系数上限
	/// </summary>
	public int lucklimit;
}
