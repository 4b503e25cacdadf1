/*
 * Shows the win or loss banner after a club battle, then reveals the OK button once the banner
 * animation finishes. _OnOpen reads the result from ClubBattleDataCenter.warEndMsg, and OnBtnOK
 * clears that message while returning to the club battle scene.
 */
using UnityEngine;

public class ClubFbResultPanel : UIPanelCtrlBase
{
    public FbJieSuanWinTitleAnimation wintitleAnimation;
    public FbJieSuanWinTitleAnimation losetitleAnimation;
    public FbJieSuanWinBtnAnimation okBtnAnimation;

    bool isWin = false;
    public bool test = false;

    /// <summary>
    /// Setting test in the inspector replays SetData once with the last result and then clears the
    /// flag.
    /// </summary>
    void Update()
    {
        if(test)
        {
            SetData(isWin);
            test = false;
        }
    }
    protected override void _OnOpen(params object[] obj)
    {
        GC_War_End_Msg msg = ClubBattleDataCenter.warEndMsg;
        if (msg == null)
        {
            Debug.LogError("account data is null");
            return;
        }
        SetData(msg.win == 1);
    }

    //同时被中心和 fb使用
    public void SetData(bool iswin)
    {
        // InitUI hides both titles and the button first, so a replay starts from a blank state.
        InitUI();
        this.isWin = iswin;
        ShowTitle();
        if(iswin==false)
        {
            BeginnersGuideLogic.BattleFailed();
        }
    }

    /// <summary>
    /// 展示标题
    /// </summary>
    public void ShowTitle()
    {
        if (isWin)
        {
            losetitleAnimation.gameObject.SetActive(false);
            wintitleAnimation.gameObject.SetActive(true);
            // ShowOKBtn is passed as the completion callback, so the button only appears after the
            // title animation ends.
            wintitleAnimation.Play(ShowOKBtn);
        }
        else
        {
            wintitleAnimation.gameObject.SetActive(false);
            losetitleAnimation.gameObject.SetActive(true);
            losetitleAnimation.Play(ShowOKBtn);
        }
    }

    /// <summary>
    /// 显示OK按钮
    /// </summary>
    public void ShowOKBtn()
    {
        okBtnAnimation.Play(true, null);
    }


    /// <summary>
    /// init ui
    /// </summary>
    private void InitUI()
    {
        wintitleAnimation.gameObject.SetActive(false);
        losetitleAnimation.gameObject.SetActive(false);
        okBtnAnimation.gameObject.SetActive(false);
    }

    /// <summary>
    /// 回到boss战界面主城
    /// </summary>
    public void OnBtnOK()
    {
        Main.StartClubBattleScene();
        ClubBattleDataCenter.warEndMsg = null;
    }
}
