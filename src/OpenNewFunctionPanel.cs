/*
 * Shows a "new function" tip panel, then plays an effect once the tip is clicked. If a matching
 * function button exists, a point flies to it and the button flashes; otherwise a building glint
 * plays. When the effect ends, BeginnersGuideLogic.OnNewFunctionTipFinished is called. The
 * instance field is set while the panel is open.
 */
using UnityEngine;

public class OpenNewFunctionPanel : UIPanelCtrlBase
{
	public static OpenNewFunctionPanel instance;
	public GameObject ctrlRoot;
	public UIImageCtrl iconCtrl;
	public UILabel funcName;
	public UILabel funcDesc;

	public Transform movingPointEffect;
	public Transform newFunctionBtnEffect;
	public IrregularObjectBorderGlint buildingGlintEffect;

	public float pointMoveTime = 2;
	public float btnEffectTime = 1;
	public float buildingUnlockEffectTime = 1;

	enum EmMyEffectStatus
	{
		None,
		MovePoint,
		BtnEffect,
		BuildingUnlockEffect,
	}
	/// <summary>
	/// Stays at None until a click starts an effect, and returns to None when the effect ends.
	/// </summary>
	EmMyEffectStatus myStatus;

	int functionID;
	float timer;
	Vector3 targetPosition;

	protected override void _OnOpen( params object[] obj )
	{
		instance = this;
		ShowNewFunctionTip();
	}

	protected override void _OnClose()
	{
		instance = null;
	}

	void Update()
	{
		switch( myStatus )
		{
			case EmMyEffectStatus.MovePoint:
				timer -= Time.deltaTime;
				// The timer counts down from pointMoveTime, so the lerp fraction rises from 0 to
				// 1. For example, 0.5 left of 2 gives 0.75.
				movingPointEffect.position = Vector3.Lerp( Vector3.zero, targetPosition, 1 - timer / pointMoveTime );
				if( timer <= 0 )
				{
					movingPointEffect.gameObject.SetActive( false );
					newFunctionBtnEffect.position = targetPosition;
					newFunctionBtnEffect.gameObject.SetActive( true );
					myStatus = EmMyEffectStatus.BtnEffect;
					timer = 0;
				}
				break;
			case EmMyEffectStatus.BtnEffect:
				timer += Time.deltaTime;
				if( timer >= btnEffectTime )
				{
					newFunctionBtnEffect.gameObject.SetActive( false );
					myStatus = EmMyEffectStatus.None;
					BeginnersGuideLogic.OnNewFunctionTipFinished();
				}
				break;
			case EmMyEffectStatus.BuildingUnlockEffect:
				timer += Time.deltaTime;
				if( timer >= buildingUnlockEffectTime )
				{
					myStatus = EmMyEffectStatus.None;
					BeginnersGuideLogic.OnNewFunctionTipFinished();
				}
				break;
		}
	}

	void ShowNewFunctionTip()
	{
		ctrlRoot.SetActive( true );

		NewFunctionTemplateVO vo = BeginnersGuideLogic.GetCurNewFunctionTip();
		if( vo == null )
		{
			Debug.LogError( "has no new function tip to show" );
			return;
		}

		funcName.text = StormLocalization.Get( vo.functionNameLang );
		funcDesc.text = StormLocalization.Get( vo.desID );
		iconCtrl.SetImage( vo.picture );
		functionID = vo.ID;

		// The button is enabled and the building unlocked when the tip is shown, before the player
		// clicks.
		MainCityUIPanel.instance.EnableFunctionBtn( functionID, true, true );
		SceneUIPanel.instance.UnlockBuilding( functionID );
	}

	public void OnClick()
	{
		ctrlRoot.SetActive( false );

		// The tip is hidden on every click, but a second click while an effect runs does not
		// restart it.
		if( myStatus != EmMyEffectStatus.None )
			return;

		//寻找对应功能按钮
		FunctionBtnCtrl funcBtn = MainCityUIPanel.instance.GetFunctionBtn( functionID );
		if( funcBtn == null )
		{
			if( buildingGlintEffect.Play( functionID ) )
			{
				timer = 0;
			}
			else
			{
				// If the glint does not play, the timer starts at its full length, so the next
				// Update ends the step at once.
				timer = buildingUnlockEffectTime;
			}
			
			myStatus = EmMyEffectStatus.BuildingUnlockEffect;
		}
		else
		{
			//播放粒子动画
			timer = pointMoveTime;
			myStatus = EmMyEffectStatus.MovePoint;
			movingPointEffect.transform.position = Vector3.zero;
			movingPointEffect.gameObject.SetActive( true );
			targetPosition = funcBtn.transform.position;
		}
	}
}
