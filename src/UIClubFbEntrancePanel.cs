/*
 * Entrance screen of the club battle, holding an array of UIClubFbCastle views. On open it
 * publishes itself in the static instance so castles can move the kaizhanGo effect, resets each
 * castle, registers four DynamicDataCenter callbacks and shows the first kill; on close it removes
 * the callbacks and clears instance. Castle data goes to ShowCastleInfo and hero help changes go
 * to UpdateHeroHelp. Battle status goes to UpdateCastleStatus, which either requests entry to the
 * battle or lets castles act on a pending click.
 */
using UnityEngine;

public class UIClubFbEntrancePanel : UIPanelCtrlBase
{
    public UIClubFbCastle[] castleUIArray;

    /// <summary>
    /// 可挑战副本名称
    /// </summary>
    public UILabel labelLevelName;
    /// <summary>
    /// 第一个攻下的公会名字
    /// </summary>
    public UILabel labelFirstKillClub;
    /// <summary>
    /// 第一个霸主名字
    /// </summary>
    public UILabel labelFirstKillName;
    /// <summary>
    /// 英雄支持次数 战斗次数
    /// </summary>
    public UILabel labelTips;
    public GameObject kaizhanGo;

    public static UIClubFbEntrancePanel instance = null;
    /// <summary>
    /// Local offset of the effect under its new parent, the castle's type sprite.
    /// </summary>
    public static Vector3 kaizhanLocalPos = new Vector3(-60f ,0f ,0f);
    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        InitUI();
        RequestDataFromDataCenter(true);
        UpdateFirstKill();
    }

    protected override void _OnClose()
    {
        RequestDataFromDataCenter(false);
        instance = null;
    }

    private void InitUI()
    {
        // Init(null) clears each castle and hides it until castle data arrives.
        for (int i = 0; i < castleUIArray.Length; ++i)
        {
            castleUIArray[i].Init(null);
        }
    }

    /// <summary>
    /// 向数据中心请求数据
    /// </summary>
    /// <param name="active">是否激活事件响应</param>
    private void RequestDataFromDataCenter(bool active)
    {
        // Both branches list the same type and callback pairs, so every registration made on open
        // is removed on close.
        if (active)
        {
            DynamicDataCenter.RequestData( EmDataType.CLUB_BATTLE_ENTER, ShowCastleInfo, true );
            DynamicDataCenter.RequestData( EmDataType.CLUB_BATTLE_STATUS, UpdateCastleStatus, true );
            DynamicDataCenter.RequestData(EmDataType.CLUB_BATTLE_HERO_UPDATE, UpdateHeroHelp, true);
            DynamicDataCenter.RequestData(EmDataType.CLUB_BATTLE_MY_HERO, UpdateHeroHelp, true);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_ENTER, ShowCastleInfo);
            DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_STATUS, UpdateCastleStatus);
            DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_HERO_UPDATE, UpdateHeroHelp);
            DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_MY_HERO, UpdateHeroHelp);
        }
    }

    public void ShowKaiZhanEffect(Transform trans)
    {
        // Reparents the single effect object, so only one castle can show it at a time.
        kaizhanGo.transform.parent = trans;
        kaizhanGo.transform.localPosition = kaizhanLocalPos;
        kaizhanGo.gameObject.SetActive(true);
    }

    public void HideKaiZhanEffect()
    {
        kaizhanGo.gameObject.SetActive(false);
    }
    /// <summary>
    /// 展示打开副本信息
    /// </summary>
    /// <param name="param"></param>
    public void ShowCastleInfo( params object[] param)
    {
        ClubLevelTemplateVO levelVO = ClubLevelTemplateVODataCenter.GetTemplateVO(ClubBattleDataCenter.fightLevel);
        labelLevelName.text = StormLocalization.Get(levelVO.levelName);

        // The effect is hidden before castles are rebound; it appears again when UpdateHeroHelp
        // runs during a fight.
        HideKaiZhanEffect();
        // Loops up to the shorter of the view array and clubCastleInfos, so extra views keep the
        // hidden state set by InitUI. Each bound castle then gets the chance to act on a pending
        // click.
        for (int i = 0; i < this.castleUIArray.Length && i < ClubBattleDataCenter.clubCastleInfos.Length; ++i)
        {
            if (this.castleUIArray[i] != null)
            {
                this.castleUIArray[i].Init(ClubBattleDataCenter.clubCastleInfos[i]);
                this.castleUIArray[i].CheckCastleClick();
            }
        }
    }

    public void UpdateHeroHelp(params object[] param)
    {
        // The summary tip reflects pass status during a fight and help status otherwise, matching
        // the branch each castle takes.
        if (ClubBattleDataCenter.IsFighting())
        {
            if (ClubBattleDataCenter.isMyBattlePassed)
            {
                labelTips.text = StormLocalization.Get("clubfb_alreadypass");
            }
            else
            {
                labelTips.text = StormLocalization.Get("clubfb_notpass");
            }
        }
        else
        {
            if (ClubBattleDataCenter.IsMyHeroHelped())
            {
                labelTips.text = StormLocalization.Get("clubfb_alreadyhelp");
            }
            else
            {
                labelTips.text = StormLocalization.Get("clubfb_nothelp");
            }
        }

        for (int i = 0; i < this.castleUIArray.Length && i < ClubBattleDataCenter.clubCastleInfos.Length; ++i)
        {
            if (this.castleUIArray[i] != null)
            {
                this.castleUIArray[i].UpdateHeroHelp();
            }
        }
    }

    public void UpdateCastleStatus(params object[] param)
    {
        // A callback with no arguments only lets castles act on pending clicks.
        if (param.Length == 0)
        {
            for (int i = 0; i < this.castleUIArray.Length && i < ClubBattleDataCenter.clubCastleInfos.Length; ++i)
            {
                if (this.castleUIArray[i] != null)
                {
                    this.castleUIArray[i].CheckCastleClick();
                }
            }
            return;
        }
        // param[0] must be a bool: true requests battle entry instead of checking clicks here, and
        // false lets castles act on pending clicks at once.
        bool bIsFighting = (bool)param[0];
        if (bIsFighting)
        {
            ClubBattleDataCenter.RequestEnterBattle();
        }
        else
        {
            for (int i = 0; i < this.castleUIArray.Length && i < ClubBattleDataCenter.clubCastleInfos.Length; ++i)
            {
                if (this.castleUIArray[i] != null)
                {
                    this.castleUIArray[i].CheckCastleClick();
                }
            }
        }
    }

    public void UpdateFirstKill()
    {
        // Falls back to the none texts when there is no message or its clubName is empty.
        if (ClubBattleDataCenter.firstKillMsg == null||string.IsNullOrEmpty(ClubBattleDataCenter.firstKillMsg.clubName))
        {
            labelFirstKillClub.text = StormLocalization.Get("clubfb_firstkillclub_none");
            labelFirstKillName.text = StormLocalization.Get("clubfb_firstkilllord_none");
        }
        else
        {
            labelFirstKillClub.text = ClubBattleDataCenter.firstKillMsg.clubName;
            labelFirstKillName.text = ClubBattleDataCenter.firstKillMsg.clubLordName;
        }
    }
    //rank btn click
    public void OnBtnRank()
    {
        UIPanelManagerClub.GetInstance().OpenPanel("ClubFBRankPanel" );
        
        
    }
    //明日进度
    public void OnBtnTomorrow()
    {
        UIPanelManagerClub.GetInstance().OpenPanel("ClubFBSelectedLevelPanel");
        

    }

    public void OnBtnAward()
    {
        
    }

    public void OnBtnHelp()
    {
        
        UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel", StormLocalization.Get("clubbattle_help"));
    }

    public override void CloseClick()
    {
        // Closing returns to the club scene after the base close handling.
        base.CloseClick();
        Main.StartClubScene();
    }
}
