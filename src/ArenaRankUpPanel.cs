/*
 * Rank-up screen shown after an arena win. Opening fills the player's and the enemy's cards, hides
 * the effects and the title, and restarts both card animations from their first-seen positions.
 * The cards then call back in order: OnCollided starts the collision effect, and OnExhanged waits
 * exchangeFinishDelay before the title tween. OnTitleTweenFinished starts the shine effect.
 */
using UnityEngine;

public class ArenaRankUpPanel : UIPanelCtrlBase
{
    public HeroPortraitCtrl enemyInfoCtrl;
    public UILabel labelEnemyLv;
    public UILabel labelEnemyRank;

    public HeroPortraitCtrl myInfoCtrl;
    public UILabel labelMyLv;
    public UILabel labelMyRank;

    public TweenScale titleTween;

    public ArenaRankUpItemCollideAnimation enemyInfoAnima;
    public ArenaRankUpItemCollideAnimation myInfoAnima;
    
    public float exchangeFinishDelay = 0.3f;

    public UIParticleEffect collideEffect;
    public UIParticleEffect shineEffect;

    private bool isInited = false;
    private Vector3 enemyOrgPos;
    private Vector3 myOrgPos;

    protected override void _OnOpen(params object[] obj)
    {
        // Positions are captured on the first open only, because each animation leaves its card at
        // exchangePos.
        if (!isInited)
        {
            enemyOrgPos = enemyInfoAnima.transform.localPosition;
            myOrgPos = myInfoAnima.transform.localPosition;
            isInited = true;
        }

        RoleInfoBean roleInfo = RoleDataCenter.roleInfoData.roleInfoBean;
        //设置我自己的信息部分
        myInfoCtrl.heroIcon.SetImage(roleInfo.image);
        myInfoCtrl.heroName.text = roleInfo.name;
        myInfoCtrl.heroPower.text = ArenaDataCenter.GetMyPower().ToString();
        labelMyRank.text = ArenaDataCenter.GetMyRank().ToString();
        labelMyLv.text = "Lv." + roleInfo.lv;

        //设置敌人的信息部分
        enemyInfoCtrl.heroIcon.SetImage(ArenaDataCenter.pvpEnemyImage);
        enemyInfoCtrl.heroName.text = PvpDataCenter.rightInfo.name;
        enemyInfoCtrl.heroPower.text = PvpDataCenter.enemyPower.ToString();
        // Adds the rank gain to the enemy's rank; an enemy rank of 50 with rankUp 20 shows 70.
        labelEnemyRank.text = (PvpDataCenter.enemyRank + ArenaDataCenter.rankUp).ToString();
        labelEnemyLv.text = "Lv." + PvpDataCenter.rightInfo.level;
        
        collideEffect.gameObject.SetActive(false);
        shineEffect.gameObject.SetActive(false);
        titleTween.gameObject.SetActive(false);
        StartAnimating();

        // Read here, before ArenaPanel's ShowBreakRecordAwrad clears it.
        if (ArenaDataCenter.breakRecordAward != null)
        {
            RedPointManager.GetInstance().RewardShopCanBuy(ArenaDataCenter.breakRecordAward);
        }
    }

    protected override void _OnClose()
    {

    }

    /// <summary>
    /// 开启动画
    /// </summary>
    private void StartAnimating()
    {
        enemyInfoAnima.transform.localPosition = enemyOrgPos;
        enemyInfoAnima.rankupPanel = this;  
        enemyInfoAnima.Play();

        myInfoAnima.transform.localPosition = myOrgPos;
        myInfoAnima.rankupPanel = this;
        myInfoAnima.Play();

        AudioMgr.PlaySound(200013);
    }

    /// <summary>
    /// 交换完毕后
    /// </summary>
    public void OnExhanged()
    {
        // Invoke finds the method by name, so renaming OnExhangeFinishDelayEnd stops the title
        // from appearing.
        this.Invoke("OnExhangeFinishDelayEnd", exchangeFinishDelay);
    }

    public void OnExhangeFinishDelayEnd()
    {
        titleTween.gameObject.SetActive(true);
        // Resetting first lets the tween replay on every open.
        titleTween.ResetToBeginning();
        titleTween.PlayForward();
    }

    /// <summary>
    /// 碰撞的时候
    /// </summary>
    public void OnCollided()
    {
        collideEffect.gameObject.SetActive(true);
        collideEffect.Play();
    }

    public void OnTitleTweenFinished()
    {
        shineEffect.gameObject.SetActive(true);
        shineEffect.Play();
    }
    
    public void OnOkBtnClicked()
    {
        // Needs ArenaPanel.instance, which is set only while the arena panel is open.
        ArenaPanel.instance.ShowBreakRecordAwrad();
        CloseClick();
        ShareDataCenter.ShowShareJumpPanel();
    }
}
