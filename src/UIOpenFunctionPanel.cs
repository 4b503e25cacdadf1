/*
 * Shows a new-function tip and reports each stage to a caller-supplied callback. On click, it
 * either finishes at once or flies a point to the target object and flashes the button effect
 * there before finishing. SetData must follow opening, because it supplies the callback that the
 * later steps invoke. The move stage is timed in Update, and the button stage by a TimerSchedule
 * entry.
 */
using UnityEngine;

public class UIOpenFunctionPanel : UIPanelCtrlBase
{
	public enum PanelState
	{
		None,
		PanelOpen,
		MovePoint,
		BtnEffect,
		Over,
	}

	public delegate void PanelStateCallback( PanelState state );

	public GameObject ctrlRoot;
	public UIImageCtrl iconCtrl;
	public UILabel funcName;
	public UILabel funcDesc;

	public Transform movingPointEffect;
	public Transform newFunctionBtnEffect;
	public IrregularObjectBorderGlint buildingGlintEffect;

	const float POINT_MOVE_TIME = 1f;
	const float BTN_EFFECT_TIME = 1;
	const float BUILDING_UNLOCK_EFFECT_TIME = 2;

	/// <summary>
	/// Key of the schedule entry that ends the button effect.
	/// </summary>
	const string btnEffectEndKey = "OnMovingPointEnd_OnBtnEffectEnd";

	NewFunctionTemplateVO functionTmpl;
	// 基建建筑引用
	GameObject targetGo;
	PanelStateCallback callback;

	float timer;
	PanelState panelState;

	protected override void _OnOpen( params object[] obj )
	{
		base._OnOpen( obj );
		panelState = PanelState.None;
		functionTmpl = null;
		targetGo = null;
		callback = null;
	}

	protected override void _OnClose()
	{
		base._OnClose();
		panelState = PanelState.None;
		functionTmpl = null;
		targetGo = null;
		callback = null;
	}

	public void SetData( NewFunctionTemplateVO functionTmpl, GameObject targetGo, PanelStateCallback callback )
	{
		this.functionTmpl = functionTmpl;
		this.targetGo = targetGo;
		this.callback = callback;
		// The state is set before ShowFunctionTip so that a null template still leaves the panel
		// waiting in PanelOpen.
		panelState = PanelState.PanelOpen;

		ShowFunctionTip( this.functionTmpl );
	}

	void ShowFunctionTip( NewFunctionTemplateVO newFunction )
	{
		ctrlRoot.SetActive( true );

		if( newFunction == null )
		{
			Debug.LogError( "newFunction is null" );
			return;
		}

		funcName.text = StormLocalization.Get( newFunction.functionNameLang );
		funcDesc.text = StormLocalization.Get( newFunction.desID );
		iconCtrl.SetImage( newFunction.picture );

		// 面板停留在NewFunctionIcon上
		panelState = PanelState.PanelOpen;
		callback( panelState );
	}

	// 关闭功能开放展示时
	public void OnClick()
	{
		ctrlRoot.SetActive( false );

		// Only the first click while in PanelOpen starts an effect; later clicks only hide the
		// root.
		if( panelState != PanelState.PanelOpen )
			return;

		// With no target object no effect plays and the panel finishes at once.
		if( targetGo == null )
		{
			panelState = PanelState.Over;
			callback( panelState );

			CloseClick();
		}
		else
		{
			//播放 MovingPointEffect
			panelState = PanelState.MovePoint;
			callback( panelState );
			// The point starts at the world origin and reaches the target position after
			// POINT_MOVE_TIME seconds.
			movingPointEffect.transform.position = Vector3.zero;
			movingPointEffect.gameObject.SetActive( true );
			timer = POINT_MOVE_TIME;
		}
	}

	void OnMovingPointEnd()
	{
		movingPointEffect.gameObject.SetActive( false );

		//播放 BtnEffect
		newFunctionBtnEffect.position = targetGo.transform.position;
		newFunctionBtnEffect.gameObject.SetActive( true );
		
		panelState = PanelState.BtnEffect;
		callback( panelState );
		
		// The delay is given in milliseconds: 1 second × 1000 = 1000.
		TimerSchedule.GetInstance().AddSchedule( btnEffectEndKey, OnBtnEffectEnd, ( long )( BTN_EFFECT_TIME * 1000 ) );
	}

	void OnBtnEffectEnd()
	{
		newFunctionBtnEffect.gameObject.SetActive( false );
		panelState = PanelState.Over;
		callback( panelState );

		CloseClick();
	}

	void Update()
	{
		switch( panelState )
		{
			case PanelState.None:
				break;
			case PanelState.PanelOpen:
				break;
			case PanelState.MovePoint:
				timer -= Time.deltaTime;
				// The target's position is read every frame, so the point follows the target if it
				// moves.
				movingPointEffect.position = Vector3.Lerp( Vector3.zero, targetGo.transform.position, 1 - timer / POINT_MOVE_TIME );
				if( timer <= 0 )
				{
					OnMovingPointEnd();
				}
				break;
			case PanelState.BtnEffect:
				break;
			case PanelState.Over:
				break;
			default:
				break;
		}
	}
}
