/*
 * Guides the player through one beginner-guide step by placing a pointer over a registered mount
 * point, showing a mask and tip text, and relaying the player's taps, presses and drags on the
 * click area to the mount point's bound object. SetData reads a guide template, finds the mount
 * point and starts the move animation, plus the drag animation for drag-type steps (presentation
 * 1). Input handlers report progress back through BeginnersGuideLogic.ProcessEvent. If the mount
 * point is not registered yet, this control registers itself as the waiting pointer, and
 * OnTargetMountPointRegistered calls SetData again later. Update runs three countdowns: the
 * deferred click, the mask close and the automatic skill cast.
 */
using UnityEngine;

public class GuidePointerCtrl : MonoBehaviour
{
	public BeginnersGuidePanel guidePanel;
	public GuideTipTextCtrl tipTextCtrl;

	public BoxCollider clickCollider;
	public Transform clickTransform;
	public GameObject maskBg;
	public GameObject guidePointer;
	public GuidePointerDragAnimation pointerDragAnimation;
	public GuidePointerMoveAnimation pointerMoveAnimation;
	public Animation pointerWatingAnimation;

	/// <summary>
	/// Holds the current template's finishArgument, which is sent with the guide events this
	/// control raises.
	/// </summary>
	[HideInInspector] public int mountPointID;

	private GuideMountPointCtrl mountPoint;
	private GuideMountPointCtrl dragTargetMountPoint;

	/// <summary>
	/// Counts frames, not seconds. A click sets it to 1, so the click is forwarded on the next
	/// Update.
	/// </summary>
	private int sendMsgCountdown;
	private bool needPause;
	private BoxCollider maskCollider;
	/// <summary>
	/// Counts in scaled seconds. When it runs out, both the mask and this object are hidden.
	/// </summary>
	private float maskBgCloseCountdown;

	//for skill guide
	private float castSkillCountdown;
	private Vector3 castSkillPos;
	private BattleUISkillCtrl skillCtrl;

	private void Update()
	{
		if( sendMsgCountdown > 0 )
		{
			sendMsgCountdown--;
			// The pointer link is cleared before the click is forwarded, and MountPointClicked is
			// raised even when the bound object is missing.
			if( sendMsgCountdown == 0 && mountPoint != null )
			{
				pointerMoveAnimation.Interrupt();
				mountPoint.guidePointerCtrl = null;
				if( mountPoint.bindOjbect != null )
				{
					// Tower marks are clicked through InputManager rather than by sending OnClick
					// to the bound object.
					if( mountPoint.guideBindType != EmGuideBindType.towerMark )
						mountPoint.bindOjbect.SendMessage( "OnClick" );
					else
						InputManager.ClickTower( mountPoint.bindOjbect );
				}
				else
				{
					Debug.LogError( string.Format( "moutpoint id = {0}'s bindObject is null", mountPoint.id ) );
				}
				BeginnersGuideLogic.ProcessEvent( EmGuideEvent.MountPointClicked, mountPointID );
			}
		}

		if( maskBgCloseCountdown > 0 )
		{
			maskBgCloseCountdown -= Time.deltaTime;
			if( maskBgCloseCountdown <= 0 )
			{
				maskBg.SetActive( false );
				gameObject.SetActive( false );
			}
		}

		if( castSkillCountdown > 0 )
		{
			// Uses unscaled time, so this countdown is not slowed or stopped by the time scale.
			castSkillCountdown -= Time.unscaledDeltaTime;
			if( castSkillCountdown <= 0 )
			{
				// Finishes the drag as if the player had done it. This raises DragFinished before
				// the cast position is set and the skill is played.
				OnClickAreaDragEnd();
				InputManager.clickedGroundPos = castSkillPos;

				//引导战斗中只有一个生命之源所以只有第一波范围指示器会显示，为此在此处解决一次性指示问题
				if( LevelInfo.instance != null )
					DrawCircle.DrawSkillCircle( LevelInfo.instance.dynamicRoot, skillCtrl.castRadius, castSkillPos, ECircleType.SkillRange );

				skillCtrl.PlaySkill();
			}
		}
	}
	
	public void OnClose()
	{
		pointerMoveAnimation.Stop();
		if( mountPoint != null )
		{
			mountPoint.guidePointerCtrl = null;
			mountPoint = null;
		}
	}

	public void SetData( BeginnersGuideTemplateVO tmpl )
	{
		if( maskCollider == null )
			maskCollider = maskBg.GetComponent<BoxCollider>();
		// Cleared first, so that a null template leaves no stale mount point for the input
		// handlers.
		mountPoint = null;

		if( tmpl == null )
		{
			Debug.Log( "BeginnersGuideTemplateVO is null" );
			return;
		}

		mountPoint = BeginnersGuideLogic.GetMountPoint( tmpl.finishArgument );
		mountPointID = tmpl.finishArgument;

		// With no mount point, a step whose flySign matches the last one played closes after one
		// second, and any other step hides at once. In both cases the control waits to be re-run
		// by OnTargetMountPointRegistered.
		if( mountPoint == null )
		{
			//这里不符合条件的引导挂载点要么没有注册，要么类型已经不对了
			if( tmpl.flySign == pointerMoveAnimation.flySign )
				//如果该定位点已经显示过，可以肯定它的watingPointerCtrl状态不是this，这里是为了防止有的mountPoint类型不是targetMark或者是不能传送的类型导致这个guide一直处于待机状态
				maskBgCloseCountdown = 1;
			else
			{
				maskBg.SetActive( false );
				gameObject.SetActive( false );
			}

			BeginnersGuideLogic.waitingPointerCtrl = this;
			return;
		}

		BeginnersGuideLogic.waitingPointerCtrl = null;

		//针对技能引导特殊处理,只有在技能可施放的情况下才显示引导
		if( tmpl.presentation == 1 )
		{
			skillCtrl = mountPoint.bindOjbect.GetComponent<BattleUISkillCtrl>();
			// A skill that cannot be cast (castState other than 1) skips the step by raising
			// DragFinished without showing the pointer.
			if( skillCtrl.castState != 1 )
			{
				BeginnersGuideLogic.ProcessEvent( EmGuideEvent.DragFinished, mountPointID );
				return;
			}
		}

		// Cancels any pending close left over from an earlier step that was waiting for its mount
		// point.
		maskBgCloseCountdown = 0;
		gameObject.SetActive( true );
		maskBg.SetActive( true );
		guidePointer.SetActive( true );

		// Links the mount point back to this pointer. OnClose and the deferred click clear the
		// link again.
		mountPoint.guidePointerCtrl = transform;
		maskCollider.enabled = true;
		mountPoint.SetSceneGuide( tmpl.finishArgument2 );
		transform.position = mountPoint.transform.position;

		//拖曳类动画
		if( tmpl.presentation == 1 )
		{
			// The drag destination is the mount point of the next guide template. That template's
			// finishArgument2 also encodes the skill cast position.
			BeginnersGuideTemplateVO nextGuideVO = BeginnersGuideLogic.GetNextGuideTemplate();
			dragTargetMountPoint = GetNextMountPoint( nextGuideVO );
			pointerDragAnimation.Play( mountPoint.transform.position, dragTargetMountPoint.transform.position, mountPoint.transform, dragTargetMountPoint.transform, mountPointID );
			// The drag animation is paused until the move animation arrives, and
			// OnPointerMoveAnimaFinished then resumes it.
			pointerDragAnimation.Pause();
			pointerWatingAnimation.Stop();

			//引导战斗技能需要指定坐标
			castSkillPos = GetPathPointPos( nextGuideVO.finishArgument2 );
			castSkillCountdown = 5f;
		}
		else
		{
			dragTargetMountPoint = null;
			pointerWatingAnimation.Play();
		}

		// The callback is assigned before Play, because Play calls it at once when the flySign
		// differs from the last one.
		pointerMoveAnimation.playEndCallback = OnPointerMoveAnimaFinished;
		pointerMoveAnimation.Play( mountPoint.transform, tmpl.flySign );

		tipTextCtrl.Set( tmpl );

		if( tmpl.autoFocus == 1 )
			guidePanel.PlayFocusEffect();

		needPause = tmpl.isPause == 1;
		if( needPause )
			Main.Pause();
	}

	/// <summary>
	/// 点击 <动作节点1> 响应
	/// </summary>
	public void OnClickAreaClick()
	{
		//拖曳类型
		if( dragTargetMountPoint != null )
			return;

		sendMsgCountdown = 1;
		if( needPause )
			Main.Resume();
	}

	/// <summary>
	/// 强制点击、强制滑动、强制拖曳
	/// </summary>
	public void OnClickAreaPress()
	{
		if( mountPoint != null )
		{
			if( mountPoint.bindOjbect != null )
			{
				mountPoint.bindOjbect.SendMessage( "OnPress", true, SendMessageOptions.DontRequireReceiver );
			}
			else
			{
				Debug.LogError( string.Format( "moutpoint id = {0}'s bindObject is null", mountPoint.id ) );
			}
		}
	}

	public void OnClickAreaRelease()
	{
		if( mountPoint != null )
		{
			if( mountPoint.bindOjbect != null )
			{
				mountPoint.bindOjbect.SendMessage( "OnPress", false, SendMessageOptions.DontRequireReceiver );
			}
			else
			{
				Debug.LogError( string.Format( "moutpoint id = {0}'s bindObject is null", mountPoint.id ) );
			}
		}
	}

	public void OnClickAreaDragStart()
	{
		if( mountPoint != null && dragTargetMountPoint != null )
		{
			if( mountPoint.bindOjbect != null )
			{
				mountPoint.bindOjbect.SendMessage( "OnDragStart" );
				// The mask collider is disabled while dragging, and OnClickAreaDragEnd re-enables
				// it.
				maskCollider.enabled = false;

				//针对拖曳释放技能的特殊处理
				castSkillCountdown = 0;
			}
			else
			{
				Debug.LogError( string.Format( "moutpoint id = {0}'s bindObject is null", mountPoint.id ) );
			}
		}
	}

	public void OnClickAreaDragEnd()
	{
		// Acts only on drag steps, that is, when a drag target mount point was found in SetData.
		if( mountPoint != null && dragTargetMountPoint != null )
		{
			if( mountPoint.bindOjbect != null )
			{
				if( needPause )
					Main.Resume();
				mountPoint.bindOjbect.SendMessage( "OnDragEnd" );
				maskCollider.enabled = true;
				BeginnersGuideLogic.ProcessEvent( EmGuideEvent.DragFinished, mountPointID );
			}
			else
			{
				Debug.LogError( string.Format( "moutpoint id = {0}'s bindObject is null", mountPoint.id ) );
			}
			pointerDragAnimation.Stop();
			pointerDragAnimation.gameObject.SetActive( false );
		}
	}

	public void OnClickAreaDrag( Vector2 delta )
	{
		if( mountPoint != null && dragTargetMountPoint != null )
		{
			if( mountPoint.bindOjbect != null )
			{
				mountPoint.bindOjbect.SendMessage( "OnDrag", delta );
			}
			else
			{
				Debug.LogError( string.Format( "moutpoint id = {0}'s bindObject is null", mountPoint.id ) );
			}
		}
	}

	public void OnTargetMountPointRegistered()
	{
		// Re-runs setup with whatever template is current when the awaited mount point registers.
		SetData( BeginnersGuideLogic.GetCurGuideTemplate() );
	}

	public void OnPointerMoveAnimaFinished()
	{
		if( dragTargetMountPoint != null )
			pointerDragAnimation.Resume();
	}

	/// <summary>
	/// Looks up the mount point of the given template and applies that template's finishArgument2
	/// as its scene guide. It returns null and logs an error if the template or mount point is
	/// missing.
	/// </summary>
	GuideMountPointCtrl GetNextMountPoint( BeginnersGuideTemplateVO tmpl )
	{
		if( tmpl == null )
		{
			Debug.LogError( "guide template is null, failed to get darg destination" );
			return null;
		}

		GuideMountPointCtrl mountPoint = BeginnersGuideLogic.GetMountPoint( tmpl.finishArgument );
		if( mountPoint == null )
		{
			Debug.LogError( string.Format( "mountPoint id = {0} is not exit, failed to Get drag destination", tmpl.finishArgument ) );
			return null;
		}

		mountPoint.SetSceneGuide( tmpl.finishArgument2 );

		return mountPoint;
	}

	Vector3 GetPathPointPos( int finishArgument2 )
	{
		// Decodes the value as path type times 10000, plus path ID times 100, plus point index.
		// For example, 10305 gives type 1, path 3 and point 5. Only type 1, the enemy paths, is
		// handled; anything else logs an error and returns the zero vector.
		int pathIndex = finishArgument2 / 10000;
		int pointIndex = finishArgument2 - pathIndex * 10000;
		if( pathIndex == 1 )
		{
			int pathID = pointIndex / 100;
			int pathPointID = pointIndex - pathID * 100;
			PathMark pathMark = PathfindingCenter.GetEnemyPathData( pathID );
			return pathMark.pathPointList[pathPointID];
		}
		else
		{
			Debug.LogError( "paramater error" );
			return Vector3.zero;
		}
	}
}
