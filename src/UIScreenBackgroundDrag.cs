/*
 * Moves this object in response to drag and zoom input routed from InputManager. A drag moves it
 * at once and leaves a short inertia glide after the finger lifts. In town scenes a timed auto
 * move can run, and in battle a pinch zoom is available. DragBg keeps the position inside the
 * background bounds for each scene type, then SetBackgroundPos shifts the parallax layers to
 * match. While autoMoveTime is below AUTO_MOVE_TIME, the auto move owns the position and drag and
 * zoom events are ignored. Start must run before any event arrives, because it fetches the
 * ScreenAdaption component.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIScreenBackgroundDrag : MonoBehaviour
{
    /// <summary>
    /// Seconds the glide keeps going after the last drag event.
    /// </summary>
    private const float DRAG_INERTIA_TIME = 0.5f;
    /// <summary>
    /// Length of an auto move in seconds. When autoMoveTime equals this value, no auto move is
    /// running.
    /// </summary>
    private const float AUTO_MOVE_TIME = 1.0f;

    public static UIScreenBackgroundDrag instance;

    /// <summary>
    /// Zoom factor shared through a static field. It is reset to 1 in Start and whenever the
    /// resolution changes, and kept between zoomLowerLimit and zoomUpperLimit.
    /// </summary>
    public static float curZoom = 1.0f;

    //手指是否按在背景上
    private bool isFingerDown;
    private float viewHeight;
    private float viewWidth;
    private ScreenAdaption screenAdaption;
    private float zoomUpperLimit = 2.0f;
    private float zoomLowerLimit = 1.0f;
    /// <summary>
    /// Camera size recorded at the first zoom after a reset; every later zoom divides this base
    /// value.
    /// </summary>
    private float orgCameraSize;
    private bool isZoomed;

    private Vector2 dragDir;        //拖动方向    
    private float dragInertiaTime;  //拖动惯性持续时间

    private Vector2 autoMoveSpeed;  //auto move speed
    private Vector2 autoMoveAcc;    //auto move acceleration
    private Vector3 autoMoveDestPos;    //目标位置，自动调整位置后，此值用于方向键等微调时参考
    /// <summary>
    /// Starts at AUTO_MOVE_TIME so that no auto move runs until AutoMove is called.
    /// </summary>
    private float autoMoveTime = AUTO_MOVE_TIME;    //auto move time

	// Use this for initialization
	void Start ()
    {
        instance = this;
        curZoom = 1;


        // Sends InputManager's drag messages to this object.
        InputManager.dragMsgReceiver = gameObject;
        // Removed again in OnDestroy, so a destroyed instance is not called on a resolution
        // change.
        ScreenAdaption.onScreenResolutionChanged += OnScreenResolutionChanged;
        screenAdaption = GetComponent<ScreenAdaption>();
        LevelInfo levelInfo = LevelInfo.instance;


        // Without a LevelInfo, the zoom limits keep their defaults of 1 to 2.
        if (null != levelInfo)
        {
            zoomUpperLimit = levelInfo.zoomUpperLimit;
            zoomLowerLimit = levelInfo.zoomLowerLimit;
        }
	}

    void OnDestroy()
    {
        instance = null;
        ScreenAdaption.onScreenResolutionChanged -= OnScreenResolutionChanged;
    }

    // Update is called once per frame
    void Update()
    {
        //拖动背景惯性（当手指没在按）
        if (dragInertiaTime > 0 && !isFingerDown)
        {
            // SpringLerp with strength 10 gives a fraction of the last drag delta each frame, so
            // the glide slows and fades out.
            Vector2 delta = NGUIMath.SpringLerp(Vector2.zero, dragDir, 10, Time.deltaTime);
            dragInertiaTime -= Time.deltaTime;
            
            // The glide stops once DragBg reports no in-bounds move, or once the timer runs out.
            if (!DragBg(delta) || dragInertiaTime <= 0)
            {
                dragInertiaTime = 0;
            }
        }

        //auto move
        if (autoMoveTime < AUTO_MOVE_TIME)
        {
            // Evaluates the displacement formula speed·t − acc·t²/2 before and after advancing the
            // time, and drags by the difference between the two.
            Vector2 oldDeltaPos = autoMoveSpeed * autoMoveTime - autoMoveAcc * autoMoveTime * autoMoveTime * 0.5f;
            autoMoveTime += Time.deltaTime;
            autoMoveSpeed += Time.deltaTime * autoMoveAcc;
            Vector2 deltaPos = autoMoveSpeed * autoMoveTime - autoMoveAcc * autoMoveTime * autoMoveTime * 0.5f;

            // Reaching a bound ends the auto move at once. It fires the same guide event as normal
            // completion and hides the input-blocking panel shown by AutoMove.
            if (!DragBg(deltaPos - oldDeltaPos))
            {
                autoMoveTime = AUTO_MOVE_TIME;
                BeginnersGuideLogic.ProcessEvent(EmGuideEvent.CameraAutoMoveFinished);

                ForceInputPanel.ShowForceInputPanel(false);
                Debug.Log("auto move END");
            }
            else if (autoMoveTime >= AUTO_MOVE_TIME)
            {
                BeginnersGuideLogic.ProcessEvent(EmGuideEvent.CameraAutoMoveFinished);
                ForceInputPanel.ShowForceInputPanel(false);
            }
        }
	}

    void OnPressEvent(bool isDown)
    {
    }

    void OnClickEvent()
    {
    }

    void OnDoubleClickEvent()
    {
    }

    void OnDragStartEvent()
    {
        // Drags that start during an auto move are ignored, so isFingerDown stays false.
        if (autoMoveTime < AUTO_MOVE_TIME)
        {
            return;
        }

        isFingerDown = true;
    }

    void OnDragEvent(Vector2 delta)
    {
        if (autoMoveTime < AUTO_MOVE_TIME)
        {
            return;
        }

        if (LoadingManager.IsLoading())
        {
            return;
        }

        DragBg(delta);
        // Stores this delta as the glide direction and restarts the glide timer.
        dragDir = delta;
        dragInertiaTime = DRAG_INERTIA_TIME;
    }

    /// <summary>
    /// 拖动
    /// </summary>
    /// <param name="delta">摄像机移动的量</param>
    /// <returns>是否成功拖动了背景</returns>
    bool DragBg(Vector2 delta)
    {
        // Returns true only if at least one axis moved without being clamped. Any other scene type
        // moves nothing, but SetBackgroundPos still runs.
        if (Camera.main == null)
        {
            return false;
        }

        bool isSuccess = false;

        if (screenAdaption.sceneType == EmSceneType.Battle)
        {
            viewHeight = Camera.main.orthographicSize * 2;
            viewWidth = Camera.main.orthographicSize * Screen.width / Screen.height * 2;

            Vector3 newPos = transform.position;

            // Pans vertically only when the view is shorter than the background. dragRange is half
            // of the spare height.
            if (viewHeight < ScreenAdaption.perfectHeight)
            {
                float bgCrood = screenAdaption.cameraBgCenterPos.y;
                float distance = transform.position.y - delta.y - bgCrood;
                float dragRange = (ScreenAdaption.perfectHeight - viewHeight) * 0.5f;
                // The vertical limit is scaled by √2: a move is clamped when |distance|/√2 exceeds
                // dragRange. For example, perfectHeight 10 and viewHeight 6 give dragRange 2, so
                // the position is clamped at the center ± 2.83.
                if (distance * distance * 0.5f > dragRange * dragRange)
                {
                    newPos.y = distance < 0 ? bgCrood - dragRange * 1.41421356f : bgCrood + dragRange * 1.41421356f;
                    delta.y = transform.position.y - newPos.y;
                }
                else
                {
                    newPos.y -= delta.y;
                    isSuccess = true;
                }
            }

            if (viewWidth < ScreenAdaption.perfectWidth)
            {
                float bgCrood = screenAdaption.cameraBgCenterPos.x;
                float distance = transform.position.x - delta.x - bgCrood;
                float dragRange = (ScreenAdaption.perfectWidth - viewWidth) * 0.5f;
                // The horizontal clamp has no scaling. For example, perfectWidth 20 and viewWidth
                // 16 give dragRange 2, and a distance of −3 sets x to the center − 2.
                if (distance * distance > dragRange * dragRange)
                {
                    newPos.x = distance < 0 ? (bgCrood - dragRange) : (bgCrood + dragRange);
                    delta.x = transform.position.x - newPos.x;
                }
                else
                {
                    newPos.x -= delta.x;
                    isSuccess = true;
                }
            }

            transform.position = newPos;
        }
        else if (screenAdaption.sceneType == EmSceneType.Town)
        {
            //城内右边拖到底时，不让下一个场景出现（右边引导时，点击区域0确认框的位置会在左边）
            viewWidth = Camera.main.orthographicSize * Screen.width / Screen.height * 2;
            Vector3 newPos = transform.position;

            // When the view is at least as wide as the background, nothing moves and
            // SetBackgroundPos is skipped.
            if (viewWidth > ScreenAdaption.perfectWidth)
            {
                return false;
            }

            float bgCrood = screenAdaption.cameraBgCenterPos.x;
            float distance = transform.position.x - delta.x - bgCrood;
            float dragRange = (ScreenAdaption.perfectWidth - viewWidth) * 0.5f;
            if (distance * distance > dragRange * dragRange)
            {
                newPos.x = distance < 0 ? (bgCrood - dragRange) : (bgCrood + dragRange);
                // Replaces delta.x with the movement actually applied, so SceneUIPanel follows the
                // clamped move and not the raw drag.
                delta.x = transform.position.x - newPos.x;
            }
            else
            {
                newPos.x -= delta.x;
                isSuccess = true;
            }

            transform.position = newPos;
            // Town panning is horizontal only, so no vertical move reaches SceneUIPanel.
            delta.y = 0;

            SceneUIPanel.OnDrag(delta);
        }
        SetBackgroundPos();

        return isSuccess;
    }

    void OnDragEndEvent()
    {
        if (autoMoveTime < AUTO_MOVE_TIME)
        {
            return;
        }

        isFingerDown = false;
    }

    void OnZooming(float delta)
    {
        //场景
        if (Camera.main == null)
        {
            return;
        }

        // Zoom only works in battle, only when no auto move is running, and only when maxWave is
        // at least 301.
        if (!Main.IsInBattle())
        {
            return;
        }

        if (autoMoveTime < AUTO_MOVE_TIME)
        {
            return;
        }

        if (RoleDataCenter.roleInfoData.roleWarBean.maxWave < 301)
        {
            return;
        }

        
        if (!isZoomed)
        {
            isZoomed = true;
            orgCameraSize = Camera.main.orthographicSize;
        }
        // The pinch delta is scaled by half the screen height squared. For example, with
        // Screen.height 1000 the divisor is 500000, so a delta of 50000 raises curZoom by 0.1.
        curZoom += (delta / (Screen.height * Screen.height * 0.5f));
       
      
        if (curZoom < zoomLowerLimit)
        {
            curZoom = zoomLowerLimit;
        }
        if (curZoom > zoomUpperLimit)
        {
            curZoom = zoomUpperLimit;
        }
        


        // A higher zoom shrinks the size: zoom 2 halves orgCameraSize.
        Camera.main.orthographicSize = orgCameraSize * 1 / curZoom;

        // orthographicSize is half the view height, so these are half extents. They are doubled
        // before being compared with the full background size.
        float camViewHeight = Camera.main.orthographicSize;
        float camViewWidth = Camera.main.orthographicSize * Screen.width / Screen.height;

        float bgCenterX = screenAdaption.cameraBgCenterPos.x;
        float bgCenterY = screenAdaption.cameraBgCenterPos.y;
        Vector3 newPos = transform.position;
        // If the zoomed view is wider than the background, it is centered horizontally. Otherwise
        // any edge that sticks out is pulled back inside.
        if (camViewWidth * 2 > ScreenAdaption.perfectWidth)
        {
            newPos.x = bgCenterX;
            
        }
        else
        {
            if (transform.position.x - bgCenterX - camViewWidth < ScreenAdaption.perfectWidth * -0.5f)
            {
                newPos.x = bgCenterX + ScreenAdaption.perfectWidth * -0.5f + camViewWidth;
            }

            if (transform.position.x - bgCenterX + camViewWidth > ScreenAdaption.perfectWidth * 0.5f)
            {
                newPos.x = bgCenterX + ScreenAdaption.perfectWidth * 0.5f - camViewWidth;
            }
        }



        if (camViewHeight * 2 > ScreenAdaption.perfectHeight)
        {
            newPos.y = screenAdaption.cameraBgCenterPos.y;
        }

        else
        {
            // The vertical offset is scaled by 1/√2 to match the √2 vertical range used in DragBg.
            if ((transform.position.y - bgCenterY) * 0.707106781f + camViewHeight > ScreenAdaption.perfectHeight * 0.5f)
            {
                newPos.y = bgCenterY + (ScreenAdaption.perfectHeight * 0.5f - camViewHeight) * 1.41421356f;
            }
            if ((transform.position.y - bgCenterY) * 0.707106781f - camViewHeight < ScreenAdaption.perfectHeight * -0.5f)
            {
                newPos.y = bgCenterY + (-ScreenAdaption.perfectHeight * 0.5f + camViewHeight) * 1.41421356f;
            }
        }
        transform.position = newPos;        
    }

    public void OnScreenResolutionChanged()
    {
        // Clearing isZoomed makes the next zoom record the camera size again at the new
        // resolution.
        isZoomed = false;
        //在游戏内分辨率调低->进游戏分辨率调高->进主城，摄像机偏离战斗界面，因为以前没重置isZoomed
        curZoom = 1;
    }

    /// <summary>
    /// 自动移动
    /// </summary>
    /// <param name="delta"></param>
    public void AutoMove(Vector2 delta)
    {
        // Only town scenes auto move. Elsewhere the call does nothing.
        if (screenAdaption.sceneType != EmSceneType.Town)
        {
            return;
        }

        // Blocks input for the length of the move. Update hides this panel again when the move
        // finishes or hits a bound.
        ForceInputPanel.ShowForceInputPanel(true);

        delta.x = -delta.x;
        delta.y = -delta.y;
        // Setting the time to 0 starts the auto-move branch in Update. The acceleration and
        // starting speed come from the negated delta spread over AUTO_MOVE_TIME.
        autoMoveTime = 0;
        autoMoveAcc = -2 * delta / AUTO_MOVE_TIME;
        autoMoveSpeed = -autoMoveAcc * AUTO_MOVE_TIME;
        // The destination is the current position plus the delta as passed in.
        autoMoveDestPos = transform.position;
        autoMoveDestPos.x -= delta.x;
        autoMoveDestPos.y -= delta.y;
    }

    /// <summary>
    /// 判断获取最佳镜头方向 r传入的是xmin xmax Ymin Ymax
    /// </summary>
    /// <param name="r"></param>
    /// <returns></returns>
    public Vector3 IsInCameraView(Rect r)
    {
        // Returns zero when there is no main camera, or when the view already sits within 2 units
        // of the background edge on the side the rect sticks out.
        if (Camera.main == null)
        {
            return Vector3.zero;
        }

        float oleft = r.x;
        float oright = r.x + r.width;

        Vector3 mainCameraPos = Camera.main.transform.position;
        float halfScreen = Camera.main.orthographicSize * Screen.width / Screen.height;

        float viewHalfWidth = ScreenAdaption.perfectWidth * 0.5f;

        float cameraLeft = mainCameraPos.x - halfScreen;
        float cameraRight = mainCameraPos.x + halfScreen;

        float bgCrood = screenAdaption.cameraBgCenterPos.x;

        Vector3 offset = new Vector3(0, 0, 1);
        
        // When the rect sticks out past the left view edge by more than 0.1, offset.x is
        // cameraLeft − oleft and z becomes −1. A z of 1 means no horizontal move is needed.
        if (oleft - cameraLeft < -0.1f)
        {
            if (cameraLeft <= bgCrood - viewHalfWidth + 2)
            {
                return Vector3.zero;
            }

            offset.x = cameraLeft - oleft;
            offset.z = -1;
        }

        // This right-side check runs after the left one, so if the rect sticks out on both sides,
        // its offset.x wins.
        if (oright - cameraRight > 0.1f)
        {
            if (cameraRight >= bgCrood + viewHalfWidth - 2)
            {
                return Vector3.zero;
            }

            offset.x = cameraRight - oright;
            offset.z = -1;
        }

       Debug.Log("offset: " + offset);

        return offset;
    }

    /// <summary>
    /// 直接移动到镜头位置
    /// </summary>
    /// <param name="pos"></param>
    public void SetCameraPos(Vector3 pos)
    {
        // Moves the object directly with no bounds clamp, then updates the parallax layers and the
        // scene UI to match.
        transform.position = pos;
        SetBackgroundPos();
        SceneUIPanel.instance.SynchronizePos();
    }

    /// <summary>
    /// 附加背景图片的位置
    /// </summary>
	void SetBackgroundPos()
	{	
        // Does nothing without a LevelInfo or a layer list.
        if (null != LevelInfo.instance)
		{
			List<SceneLayerData> list = LevelInfo.instance.sceneLayerList;
			if (list == null)
				return;
		    
			float del = transform.position.x - screenAdaption.cameraBgCenterPos.x;

			foreach (SceneLayerData data in list)
			{
				// Each layer's x is its initial x plus this object's horizontal offset from the
				// background center times moveFactor. For example, an offset of 4 with moveFactor
				// 0.5 moves the layer 2 to the right; y and z stay fixed.
				data.layer.position = new Vector3(data.initialLayerPos.x + del * data.moveFactor, data.initialLayerPos.y, data.initialLayerPos.z);
			}
		}
	}
}
