/*
 * Runs the defeat screen: SetInfo asks each suggestion control to refresh its open state, hides
 * the title, the enhancement list and both buttons, then starts a chain in which each animation's
 * end callback starts the next. The title plays first, then the enhancement list with four items,
 * then both buttons together. The button handlers close this panel or load another scene.
 */
using UnityEngine;

public class FbJieSuanLoseUIPanel : MonoBehaviour
{
    public FbJieSuanWinTitleAnimation titleAnimation;
    public FbJieSuanWinAwardArrayAnimation enhanceWaysAnimation;
    public FbJieSuanWinBtnAnimation backBtnAnimation;
    public FbJieSuanWinBtnAnimation refightBtnAnimation;
    public FbEnhanceSuggestCtrl[] suggestions;
    public bool test = false;

    void Update()
    {
        if (test)
        {
            // Setting test in the inspector replays the sequence once with no message; SetInfo
            // never reads its argument.
            SetInfo(null);
            test = false;
        }
    }

    public void SetInfo(GC_War_End_Msg msg)
    {
        int unFinishCount = 0;
        for (int i = 0; i < suggestions.Length; i++)
        {
            if (!suggestions[i].GetAndSetOpenState())
                unFinishCount++;
        }
        InitUI();
        ShowTitle();
    }

    public void ShowTitle()
    {
        titleAnimation.gameObject.SetActive(true);
        titleAnimation.Play(ShowEnhanceWays);
    }
    public void ShowEnhanceWays()
    {
        enhanceWaysAnimation.gameObject.SetActive(true);
        enhanceWaysAnimation.Play(ShowBackBtn, 4);
    }
    public void ShowBackBtn()
    {
        backBtnAnimation.Play(true, null);
        ShowRefightBtn();
    }
    public void ShowRefightBtn()
    {
        refightBtnAnimation.Play(true, null);
    }

    void InitUI()
    {
        titleAnimation.gameObject.SetActive(false);
        enhanceWaysAnimation.gameObject.SetActive(false);
        backBtnAnimation.gameObject.SetActive(false);
        refightBtnAnimation.gameObject.SetActive(false);
    }

    public void OnBtnRefightClicked()
    {
        UIPanelManagerBattle.GetInstance().ClosePanel("FbJieSuanUIpanel", false);
        Refight();
    }

    void Refight()
    {
        // Wave 100000 restarts the first battle; any other wave returns to the level map with -1
        // for both ids.
        if (Main.waveID != 100000)
        {
            Main.StartLevelMapScene(-1, -1);
        }
        else
        {
            BattleFieldDataCenter.StartFirstBattle();
        }
    }

    public void OnBtnReturnToCityClicked()
    {
        Main.StartCityScene();
    }
}
