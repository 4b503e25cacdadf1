/*
 * Hosts the artifact strengthen and advance sub-panels and moves between artifacts in the server
 * list. curArtifactIndex and defaultOpenArtifact are kept in step. Opening takes the artifact from
 * the first argument or the first list entry, and the prev/next buttons step the index and reload
 * the strengthen view. While open or resumed it listens for artifact data and function-open pushes
 * through DynamicDataCenter, and it removes those callbacks on pause and close. Level-up and
 * grade-up calls from outside play the effect and attribute animation or show the success dialog.
 */
using UnityEngine;
using System.Collections;
using FengBao_DynamicData;
/// <summary>
/// 神器进阶和强化界面
/// </summary>
public class UIArtifactStrongAndAdvancePanel :UIPanelCtrlBase {

    public ArtifactUpLevelSucessDlg  upLevelSucessDlg;

    public static UIArtifactStrongAndAdvancePanel instance;

    public UIArtifactAdvancedPanel advancePanel;    //进阶模块

    public UIArtifactStrongPanel strongerPanel;     //强化模块

    public GameObject nextBtn;

    public GameObject preBtn;

    public ParticleSystem levelUpEffect;

    public HeroAttributeChangingAnimation attributeChangeAnima;     //属性变化的动画脚本

    [HideInInspector]
    public ArtifactDataInfo defaultOpenArtifact;

    /// <summary>
    /// -1 means the held artifact has no position in the server list, and UpdateGridUI then leaves
    /// the view as it is.
    /// </summary>
    private int curArtifactIndex = -1;

    void Awake() {
        // UIArtifactStrongPanel reads this static instance for the shared attribute animation and
        // the advance panel, so it is set in Awake, before any open.
        instance = this;
    }


    /// <summary>
    /// 面板暂停时关闭模型，关闭是否有Server数据推送
    /// </summary>
    protected override void _OnPause() {
        strongerPanel.OnClose();
        advancePanel.OnClose();
        RequestDataFromDataCenter(false);
    }

    /// <summary>
    /// 继续后显示模型，开启是否有Server数据推送
    /// </summary>
    protected override void _OnResume() {
        RequestDataFromDataCenter(true);
    }

    protected override void _OnOpen(params object[] obj) {
        UIPanelManagerGlobal.GetInstance().ClosePanel("UITalkPanel", false);
        upLevelSucessDlg.gameObject.SetActive(false);
        StopAttributeChangingAnimation();
        // With no argument the first server artifact is shown, so the list must then hold at least
        // one entry.
        if (obj == null || obj.Length == 0) {
            defaultOpenArtifact = ArtifactDataCenter.GetServerArtifactList()[0];
        } else {
            defaultOpenArtifact = (ArtifactDataInfo)obj[0];
        }
        curArtifactIndex = ArtifactDataCenter.GetServerArtifactIndex(defaultOpenArtifact);
        // The strengthen view always comes up first with the advance view hidden. The advance view
        // opens only from the strengthen panel's grade-up button.
        strongerPanel.OnOpen(defaultOpenArtifact);
        advancePanel.OnClose();
        RequestDataFromDataCenter(true);
    }

    protected override void _OnClose() {
        base._OnClose();
        advancePanel.OnClose();
        strongerPanel.OnClose();
        RequestDataFromDataCenter(false);

        DisplayModelManager.Release();  //切换界面时释放一下，防止再回来的时候，进阶界面已经强化变模型没刷新
        if (UIArtifactDetailPanel.Instance != null) {   //切换界面后，细节面板回到自己的展示界面
            UIArtifactDetailPanel.Instance.ReturnDetailPanelShowModel();
        }

    }

    /// <summary>
    /// 向数据中心请求数据
    /// </summary>
    /// <param name="active"></param>
    private void RequestDataFromDataCenter(bool active) {
        if (active) {
            // Each callback registered here is removed by the same delegate in the else branch, so
            // the two branches must list the same pairs.
            DynamicDataCenter.RequestData(EmDataType.ArtifactData, UpdateGridUI, true);
            DynamicDataCenter.RequestData(EmDataType.NEW_FUNCTION_OPEN, UpdateChangeArtifactButtonState, true);
        } else {
            DynamicDataCenter.RemoveCallBack(EmDataType.ArtifactData, UpdateGridUI);
            DynamicDataCenter.RemoveCallBack(EmDataType.NEW_FUNCTION_OPEN, UpdateChangeArtifactButtonState);
        }
    }

    /// <summary>
    /// 当神器数据刷新时自动刷新界面
    /// </summary>
    /// <param name="objs"></param>
    private void UpdateGridUI(params object[] objs) {
        // A data push can change the list, so the index is looked up again from the held artifact.
        // The artifact is then re-read at that index to pick up its new values.
        curArtifactIndex = ArtifactDataCenter.GetServerArtifactIndex(defaultOpenArtifact);
        //数据刷新时判断神器的index是否越界
        if (curArtifactIndex != -1) {
            defaultOpenArtifact = ArtifactDataCenter.GetServerArtifactList()[curArtifactIndex];
            advancePanel.OnClose();
            strongerPanel.OnOpen(defaultOpenArtifact);
            UpdateChangeArtifactButtonState();
        } 
    }

    public void OnArtifactLevelUp(ArtifactData oldData, ArtifactData newData) {
        // Events for any artifact other than the shown one are ignored.
        if (oldData.artifactKey != defaultOpenArtifact.artifactBagInfo.artifactKey) {
            return;
        }
        //神器升一级特效
        levelUpEffect.Stop();
        StartCoroutine(Countdown());

        // The level template key is grade * 100 + level, so grade 3 at level 7 looks up 307.
        ArtifactLevelTemplateVO oldTempVO = ArtifactLevelTemplateVODataCenter.GetTemplateVO(oldData.artifactGrade * 100 + oldData.lv, true);
        ArtifactLevelTemplateVO newTempVO = ArtifactLevelTemplateVODataCenter.GetTemplateVO(newData.artifactGrade * 100 + newData.lv, true);
        // The animation gets the old attack, hp, armor and magic resistance, then each stat's gain
        // as new minus old.
        attributeChangeAnima.Play(oldTempVO.attack, oldTempVO.hp, oldTempVO.armor, oldTempVO.magicResistance, newTempVO.attack - oldTempVO.attack, newTempVO.hp - oldTempVO.hp, newTempVO.armor - oldTempVO.armor, newTempVO.magicResistance - oldTempVO.magicResistance);//播放属性变化动画
    }

    IEnumerator Countdown() {
        levelUpEffect.gameObject.transform.localScale = new Vector3(levelUpEffect.gameObject.transform.localScale.x, levelUpEffect.gameObject.transform.localScale.y, levelUpEffect.gameObject.transform.localScale.z + 111f);
        levelUpEffect.Play();
        yield return new WaitForSeconds(0.01f);
        levelUpEffect.gameObject.transform.localScale = new Vector3(levelUpEffect.gameObject.transform.localScale.x, levelUpEffect.gameObject.transform.localScale.y, levelUpEffect.gameObject.transform.localScale.z - 111f);
    }


    /// <summary>
    /// 停止属性变化的动画
    /// </summary>
    public void StopAttributeChangingAnimation() {
        attributeChangeAnima.Stop();
    }

    /// <summary>
    /// 神器进阶成功
    /// </summary>
    /// <param name="oldData">进阶前旧数据</param>
    /// <param name="newData">进阶后新数据</param>
    public void ArtifactGradeUped(ArtifactData oldData, ArtifactData newData) {
        upLevelSucessDlg.SetData(oldData, newData);
        upLevelSucessDlg.gameObject.SetActive(true);
    }

    /// <summary>
    /// 更新上一个和下一个按钮的显示状态
    /// </summary>
    /// <param name="objs"></param>
    private void UpdateChangeArtifactButtonState(params object[] objs) {
        // Prev shows only above index 0, and next only below the last index. With index -1 and a
        // non-empty list, prev hides and next shows.
        preBtn.gameObject.SetActive(curArtifactIndex > 0);
        nextBtn.gameObject.SetActive(curArtifactIndex < ArtifactDataCenter.GetServerArtifactList().Count - 1);
    }

    /// <summary>
    /// 点击上一个神器按钮
    /// </summary>
    public void OnPreArtifactBtnClicked() {
        if (curArtifactIndex > 0) {
            curArtifactIndex--;

            // The animation is stopped before the strengthen view reloads because SetArtifactData
            // skips writing the current stat numbers while it plays.
            StopAttributeChangingAnimation();

            defaultOpenArtifact = ArtifactDataCenter.GetServerArtifactList()[curArtifactIndex];
            UpdateChangeArtifactButtonState();
            strongerPanel.OnOpen(defaultOpenArtifact);
            advancePanel.OnClose();
        }
    }

    /// <summary>
    /// 点击下一个神器按钮
    /// </summary>
    public void OnNextArtifactBtnClicked() {
        // Same pattern as the prev button, bounded by the last index of the current list length.
        if (curArtifactIndex < ArtifactDataCenter.GetServerArtifactList().Count - 1) {
            curArtifactIndex++;

            StopAttributeChangingAnimation();

            defaultOpenArtifact = ArtifactDataCenter.GetServerArtifactList()[curArtifactIndex];
            UpdateChangeArtifactButtonState();
            strongerPanel.OnOpen(defaultOpenArtifact);
            advancePanel.OnClose();
        }
    }

    /// <summary>
    /// 点击分解按钮
    /// </summary>
    public void OnClickSplitArtifactButton() {
        if (defaultOpenArtifact != null) {
            // The split panel opens over this panel without closing it.
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArifactSplitResultPanel", defaultOpenArtifact);
        }
    }

    /// <summary>
    /// 点击洗炼按钮
    /// </summary>
    public void OnClickBaptizeArtifactButton() {
        if (defaultOpenArtifact != null) {
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactBaptizePanel", defaultOpenArtifact);
            CloseClick();
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactBaptizePanel", defaultOpenArtifact);
        }
    }

    /// <summary>
    /// 点击传承按钮
    /// </summary>
    public void OnClickInheritArtifactButton() {
        if (defaultOpenArtifact != null) {
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactInheritancePanel", defaultOpenArtifact);
            CloseClick();
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactInheritancePanel", defaultOpenArtifact);
        }
    }

    /// <summary>
    /// 点击帮助
    /// </summary>
    public void OnHelpClicked() {
        UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel", StormLocalization.Get("ArtifactStrongAndAdvancePanel_help"));
    }

}
