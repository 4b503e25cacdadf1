/*
 * Shows a tip after an arena rank record is broken. SetData fills the rank labels and picks the
 * award or no-award view. PlayAnimaton starts a countdown, and Update then slides the tip up while
 * fading it, until it hides itself and raises a guide event.
 */
using UnityEngine;

public class ArenaBreakRecordTip : MonoBehaviour
{
    public float moveDist;
    public float moveTime;
    public AnimationCurve moveCurve;

    public UILabel labelNewRank;
    public UILabel labelUpRank;
    public UILabel labelDiamondCount;
    public UIPanel myPanel;
    public GameObject noAward;
    public GameObject getAward;
    
    /// <summary>
    /// Seconds left in the slide-and-fade; zero or below means the tip is idle.
    /// </summary>
    private float timer;

    void Update()
    {
        if (timer <= 0f)
        {
            return;
        }

        timer -= Time.deltaTime;

        // With moveTime 1 and moveDist 100, at timer 0.25 the ratio is 0.25, so y is 75 and alpha
        // is 0.25.
        float posRatio = timer / moveTime;
        Vector3 pos = Vector3.zero;
        pos.y = (1f - posRatio) * moveDist;
        transform.localPosition = pos;
        myPanel.alpha = posRatio;
        
        if (timer <= 0f)
        {
            gameObject.SetActive(false);
            BeginnersGuideLogic.ProcessEvent(EmGuideEvent.ClosePanelViaClickScreenBlank, 0);
        }
    }

    /// <summary>
    /// 设置数据并点亮
    /// </summary>
    /// <param name="msg">新排名、上升多少名及获得钻石数量</param>
    public void SetData(GC_Arena_History_Msg msg)
    {
        // Resets the position and alpha that a finished animation left at moveDist and zero.
        transform.localPosition = Vector3.zero;
        myPanel.alpha = 1f;

        labelNewRank.text = string.Format(StormLocalization.Get("Arena_BreakRecordNewRank"), msg.rank);
        labelUpRank.text = string.Format(StormLocalization.Get("Arena_BreakRecordUpRank"), msg.upRank);
        
        // Ranks 5000 and better show the diamond award; worse ranks show the no-award view.
        if (msg.rank <= 5000)
        {
            noAward.SetActive(false);
            getAward.SetActive(true);
            labelDiamondCount.text = msg.diamond.ToString();
            //摇摆钻石
            UIPanelManagerGlobal.GetInstance().yuanBaoEffect.Play();
        }
        else
        {
            noAward.SetActive(true);
            getAward.SetActive(false);
        }
    }

    public void PlayAnimaton()
    {
        timer = moveTime;
    }

    public void OnClick()
    {
        // A click during the animation does not restart it, but the level-up note is checked on
        // every click.
        if (timer <= 0f)
        {
            PlayAnimaton();
        }
        
        ShowLevelUpNote();
    }

    /// <summary>
    /// 显示升级提示
    /// </summary>
    public void ShowLevelUpNote()
    {
        if (RoleDataCenter.isShowLevelUpPanel)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("LevelUpNotepanel");
        }
    }
}
