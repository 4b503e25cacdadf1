/*
 * Shows a credits list built from a localized string split on '|'. The list scrolls upward, runs
 * three times faster while pressed, and starts over from below the screen once it has passed.
 * Holding three corner buttons together opens a test recharge panel. Opening the panel turns off
 * the normal recharge flag, and closing it turns the flag back on.
 */
using UnityEngine;

public class UITeamPanel : UIPanelCtrlBase
{

    public const float SCROLL_SPEED = 100;
    /// <summary>
    /// Vertical spacing between credit lines in local units.
    /// </summary>
    public const int LINE_HEIGHT = 45;
    public UITextureCtrl bg;
    public UITextureCtrl roleImage;
    public UIScrollView scrollView;
    public Transform teamLabelRoot;
    public GameObject teamGo;
    private float halfScreenHeight;
    //隐藏充值测试按钮相关
    public UIEventListener btnLeftTop;
    public UIEventListener btnLeftDown;
    public UIEventListener btnRightDown;
    private const string TEAM_RESOURCE_PATH = "Production_Team_List";
    private bool isLeftTopPressed = false;
    private bool isLeftDownPressed = false;
    private bool isRightDownPressed = false;



    void Awake()
    {
        if (roleImage != null)
        {
            roleImage.SetTexture(9000044);
        }
        // Uses the first UIRoot's active height to find where the list starts and where it loops.
        halfScreenHeight = UIRoot.list[0].activeHeight * 0.5f;
        CreateTeamLabels();
        InitRechargeTempBtn();
    }


    void InitRechargeTempBtn()
    {
        btnLeftTop.onPress = OnBtnLeftTopPress;
        btnLeftDown.onPress = OnBtnLeftDownPress;
        btnRightDown.onPress = OnBtnRightDownPress;
    }

    private void OnBtnLeftTopPress(GameObject go, bool isPressed)
    {
        isLeftTopPressed = isPressed;
    }

    private void OnBtnLeftDownPress(GameObject go, bool isPressed)
    {
        isLeftDownPressed = isPressed;
    }

    private void OnBtnRightDownPress(GameObject go, bool isPressed)
    {
        isRightDownPressed = isPressed;
        // The chord is checked only in the right-down handler, so that button must be pressed
        // last. GM function 20000 must also not be switched off.
        if ( isLeftTopPressed && isLeftDownPressed && isRightDownPressed &&
            !FunctionOpenMgr.CheckFunctionOffByGM(20000))
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("UITempRechargePanel");

        }
    }

    protected override void _OnOpen(params object[] obj)
    {
        //将充值屏蔽
        DownloadManager.isNormalRecharge = false;
        // Clears the chord state each time the panel opens, so a press left over from last time
        // does not count.
        isLeftTopPressed = false;
        isLeftDownPressed = false;
        isRightDownPressed = false;

    }

    //重写关闭方法
    protected override void _OnClose()
    {
        //将充值打开
        DownloadManager.isNormalRecharge = true;
    }


    public void CreateTeamLabels()
    {
        char[] chars = new char[1] { '|' };
        string fullStr = StormLocalization.Get(TEAM_RESOURCE_PATH);
        string[] strs = fullStr.Split(chars);
        Vector3 lableVector = teamGo.transform.localPosition;
        for (int i = 0; i < strs.Length; i++)
        {
            GameObject item;
            if (i == 0)
            {
                item = teamGo;
            }
            else
            {
                item = Instantiate(teamGo) as GameObject;
                item.transform.parent = teamLabelRoot;
                item.transform.localScale = Vector3.one;
                lableVector.y -= LINE_HEIGHT;
                item.transform.localPosition = lableVector;
            }
            item.name = "Line " + i;
            UILabel label = item.GetComponent<UILabel>();
            label.text = strs[i];
        }
        // Resets the root here; Update moves it below the screen on the first frame.
        teamLabelRoot.localPosition = Vector3.zero;

    }
    bool isPressing;
    float scrollSpeed = SCROLL_SPEED;

    void OnPress(bool pressed)
    {
        isPressing = pressed;
    }

    bool isStart = true;
    void Update()
    {

        // Scrolls at 300 units per second while pressed and 100 otherwise.
        scrollSpeed = isPressing ? SCROLL_SPEED * 3 : SCROLL_SPEED;
        Vector3 pos = teamLabelRoot.localPosition;

        if (isStart)
        {
            isStart = false;
            // On the first frame and after each loop, the list is placed half a screen below
            // center, so it enters from the bottom.
            pos.y = -halfScreenHeight;
        }
        else
        {
            float delta = Time.deltaTime;
            // Capping the step at 0.1 s stops a long frame hitch from jumping the list.
            if (delta > 0.1f)//如果偏离太大，则设置为0.1f
            {
                delta = 0.1f;
            }
            pos.y += scrollSpeed * delta;
            // Loops once the list has risen past its content height plus half a screen.
            if (pos.y > scrollView.bounds.size.y + halfScreenHeight)
            {
                isStart = true;
            }

        }

        teamLabelRoot.localPosition = pos;

    }

}
