/*
 * Drives a two-phase open/close effect on two widgets, objYunLeft and objYunRight, by changing
 * their widths between 512 and 1100 each frame. The state field steps through close (1), wait (3),
 * open (2) and none (0). Update sends each frame to the step for the current state. A close phase
 * grows both widths to the maximum and then waits. The wait ends only once canOpen has been set
 * from outside and 0.4 s have passed. The panel's battle field info is then refreshed, the widths
 * shrink back, and UIFbLevelPanel is told that opening has finished.
 */
using UnityEngine;

public class FbLevelChangeAnimation : MonoBehaviour
{
    /// <summary>
    /// Holds one of the STATE_ values; 0 makes Update do nothing, so the widgets stay at whatever
    /// width they last had.
    /// </summary>
    private int state;
    private const int ANIM_WIDTH_MAX = 1100;
    private const int ANIM_WIDTH_MIN = 512;
    private const float TIME_CLOSE_WAIT = 0.4f;
    private const float ANIM_SPEED = 6000f;
    /// <summary>
    /// Caps the width change per frame at 75 so that a long frame cannot jump the animation.
    /// </summary>
    private const int SPEED_WIDTH_MAX_PER_FRAME = 0x4b;
    private const int STATE_NONE = 0;
    private const int STATE_CLOSE = 1;
    private const int STATE_OPEN = 2;
    private const int STATE_CLOSE_WAIT = 3;
    public FbLevelMap levelMap;
    public UIWidget objYunLeft;
    public UIWidget objYunRight;
    public UITextureCtrl textureYunLeft;
    public UITextureCtrl textureYunRight;
    private float timer;
    /// <summary>
    /// Both Play methods clear this flag, so the wait state can only move on after other code sets
    /// it to true.
    /// </summary>
    public bool canOpen;

    private void Awake()
    {
        if ((this.objYunLeft == null) || (this.objYunRight == null))
        {
            base.enabled = false;
        }
        this.textureYunLeft.SetTexture(0x952b77);
        this.textureYunRight.SetTexture(0x952b78);
    }

    public void ReleaseBgTexture()
    {
        this.textureYunLeft.ReleaseTexture();
        this.textureYunRight.ReleaseTexture();
    }

    private void SetState(int st)
    {
        this.state = st;
        // The timer restarts on every state change, so the 0.4 s wait is counted from the moment
        // the wait state is entered.
        this.timer = 0f;
    }

    private void Update()
    {
        if (this.state != 0)
        {
            this.timer += Time.deltaTime;
            if (this.state == 2)
            {
                this.UpdateOpen();
            }
            else if (this.state == 1)
            {
                this.UpdateClose();
            }
            else if (this.state == 3 && canOpen && this.timer > TIME_CLOSE_WAIT)
            {
				UIFbLevelPanel.instance.SetBattleFieldInfo();
                this.SetState(2);
            }
        }
    }

    private void UpdateClose()
    {
        // At 60 fps deltaTime is about 0.0167, which gives 100 and is capped to 75, so closing
        // from 512 to 1100 takes about 8 frames; at 120 fps the step is 50.
        float a = Time.deltaTime * ANIM_SPEED;
        if (a > 75f)
        {
            a = (float) 0x4b;
        }
        this.objYunLeft.width += (int) a;
        this.objYunRight.width += (int) a;
        // Both widths are clamped together as soon as either one reaches the limit, which keeps
        // the two sides equal.
        if ((this.objYunLeft.width >= ANIM_WIDTH_MAX) || (this.objYunRight.width >= ANIM_WIDTH_MAX))
        {
            this.objYunLeft.width = ANIM_WIDTH_MAX;
            this.objYunRight.width = ANIM_WIDTH_MAX;
            this.SetState(3);
        }
    }

    private void UpdateOpen()
    {
        float ANIM_SPEED_PER_FRAME = Time.deltaTime * ANIM_SPEED;
        if(ANIM_SPEED_PER_FRAME > (float)SPEED_WIDTH_MAX_PER_FRAME)
        {
            ANIM_SPEED_PER_FRAME = (float)SPEED_WIDTH_MAX_PER_FRAME;
        }
        this.objYunLeft.width -= (int) ANIM_SPEED_PER_FRAME;
        this.objYunRight.width -= (int) ANIM_SPEED_PER_FRAME;
        if ((this.objYunLeft.width <= ANIM_WIDTH_MIN) || (this.objYunRight.width <= ANIM_WIDTH_MIN))
        {
            this.objYunLeft.width = ANIM_WIDTH_MIN;
            this.objYunRight.width = ANIM_WIDTH_MIN;
            this.AnimOpenOver();
        }
    }

    private void AnimOpenOver()
    {
        this.SetState(0);
        UIFbLevelPanel.instance.OnOpenAnimationFinished();
    }

    public void PlayOpenAnimation(FbLevelMap map)
    {
        this.levelMap = map;
        this.objYunLeft.width = ANIM_WIDTH_MAX;
        this.objYunRight.width = ANIM_WIDTH_MAX;
        this.canOpen = false;
        // Starts fully closed in the wait state, so there is no closing phase and opening begins
        // once canOpen is set.
        this.SetState(3);
    }

    public void PlayCloseAnimation(FbLevelMap map)
    {
        this.levelMap = map;
        this.objYunLeft.width = ANIM_WIDTH_MIN;
        this.objYunRight.width = ANIM_WIDTH_MIN;
        this.canOpen = false;
        this.SetState(1);
    }
}
