/*
 * Shows one castle on the club battle entrance screen: its type sprite and name, pass mark, hero
 * help count and help tip. Init binds a ClubCastleInfo, or hides the castle when given null.
 * UpdateHeroHelp refreshes the counts, and during a fight it places the entrance panel's kaizhanGo
 * effect on the player's own castle. A click only sets castleClicked and requests battle status;
 * CheckCastleClick, called by the entrance panel on data updates, then opens the PVP or help-hero
 * panel once and clears the flag.
 */
using UnityEngine;

/// <summary>
/// 城堡类型
/// </summary>


public class UIClubFbCastle : MonoBehaviour
{
    public const string SPRITE_PVE = "type_pve";
    public const string SPRITE_PVP = "type_pvp";

    /// <summary>
    /// 城堡类型
    /// </summary>
    public UISprite sprPve;
    /// <summary>
    /// 城堡名字、类型
    /// </summary>
    public UILabel labelPve;
    /// <summary>
    /// 通关显示
    /// </summary>
    public UISprite sprPass;
    /// <summary>
    /// 英雄先锋
    /// </summary>
    public UILabel labelHelp;
    /// <summary>
    /// 我支持的标志
    /// </summary>
    public GameObject helpedGo;
    /// <summary>
    /// 未支持的提示
    /// </summary>
    public UILabel labelHelpTips;
    public static Color HELP_NUM_NORMAL_COLOR = Color.white;
    public static Color HELP_NUM_WARN_COLOR = Color.red;

    private ClubCastleInfo castleInfo;

    private const string CLUB_BATTLE_PVECOMPLETETODY = "club_battle_pvecompletetody";
    private const string CLUB_BATTLE_PVPCOMPLETETODY = "club_battle_pvpcompletetody";
    private const string CLUB_BATTLE_PVE_UNCOMPLATETODAY = "club_battle_pve_uncomplatetoday";

    public bool castleClicked = false;

    public void Init(ClubCastleInfo info)
    {
        castleInfo = info;
        if (castleInfo == null)
        {
            Clear();
            this.gameObject.SetActive(false);
            return;
        }
        this.gameObject.SetActive(true);
        ClubBattleTemplateVO battleTemp = ClubBattleTemplateVODataCenter.GetTemplateVO(castleInfo.castleId);
        string nameStr = string.Empty;
        // isCompletePve 0 selects the PVE sprite and name key; any other value selects the PVP
        // sprite and the _pvp name key. A missing template leaves the name empty.
        if(castleInfo.isCompletePve == 0)
        {
            sprPve.spriteName = SPRITE_PVE;
            if(battleTemp != null)
            {
                nameStr = StormLocalization.Get(battleTemp.nameID + "_pve");
            }
        }
        else
        {
            sprPve.spriteName = SPRITE_PVP;
            if (battleTemp != null)
            {
                nameStr = StormLocalization.Get(battleTemp.nameID+"_pvp");
            }
        }
        // Resizes the sprite to match the sprite name just set.
        sprPve.MakePixelPerfect();

        labelPve.text = nameStr;

        sprPass.gameObject.SetActive(castleInfo.isFinishPvp == 1);

        helpedGo.SetActive(castleInfo.castleId == ClubBattleDataCenter.myCastleId);
    }

    public void UpdateHeroHelp()
    {
        if (castleInfo == null)
        {
            return;
        }
        bool bHelpedMe = castleInfo.castleId == ClubBattleDataCenter.myCastleId;
        int nHelpNum = ClubBattleDataCenter.GetHeroHelpNumber(castleInfo.castleId); //获取城堡选中英雄数
        
        // During a fight the label shows passed heroes against helping heroes and the tip is
        // hidden; outside a fight it shows helpers against the configured helpNum.
        if (ClubBattleDataCenter.IsFighting()) //如果是战斗
        {
            string tempStr = StormLocalization.Get("clubfb_passnum");
            int nPassNum = ClubBattleDataCenter.GetHeroPassNumber(castleInfo.castleId);
            labelHelp.text = string.Format(tempStr, nPassNum, nHelpNum);
            labelHelp.color = HELP_NUM_NORMAL_COLOR;
            helpedGo.SetActive(false);
            // Only the player's own castle drives the shared effect, which is shown until the
            // player's battle is passed.
            if(bHelpedMe)
            {
                if(ClubBattleDataCenter.isMyBattlePassed)
                {
                    UIClubFbEntrancePanel.instance.HideKaiZhanEffect();
                }
                else
                {
                    UIClubFbEntrancePanel.instance.ShowKaiZhanEffect(sprPve.transform);
                }
            }
            labelHelpTips.gameObject.SetActive(false);
        }
        else
        {
            string tempStr = StormLocalization.Get("club_help_num");
            labelHelp.text = string.Format(tempStr, nHelpNum, StaticDataCenter.GetClubConstVO().helpNum);

            helpedGo.SetActive(bHelpedMe);

            // When the count is below clubFbHelpTipNum it turns red, and the tip bubble appears if
            // the player has not helped yet.
            if (nHelpNum >= StaticDataCenter.GetClubConstVO().clubFbHelpTipNum) //英雄的支持人数超过某个数目
            {
                labelHelp.color = HELP_NUM_NORMAL_COLOR;  //显示白色
                labelHelpTips.gameObject.SetActive(false);  //隐藏提示
            }
            else
            {
                labelHelp.color = HELP_NUM_WARN_COLOR; //如果未超过则改为红色
                if (ClubBattleDataCenter.IsMyHeroHelped()) //我如果已经支持过
                {
                    labelHelpTips.gameObject.SetActive(false); //隐藏
                }
                else
                {
                    labelHelpTips.gameObject.SetActive(true); //如果未支持过,
                    labelHelpTips.text = StormLocalization.Get("clubfb_helptips");
                    // HideBubbleTips runs after five seconds, and its CancelInvoke stops every
                    // pending Invoke on this component.
                    Invoke("HideBubbleTips", 5.0f);
                }
            }
        }
    }
    public void HideBubbleTips()
    {
        CancelInvoke();
        labelHelpTips.gameObject.SetActive(false);
    }
    public void Clear()
    {
        castleClicked = false;
        castleInfo = null;
    }

    public void CheckCastleClick()
    {
        // The flag lets a click open a panel only once. During a fight with PVE complete it opens
        // the PVP panel; otherwise it opens the help-hero panel.
        if (castleClicked) //可以点击一次
        {
            castleClicked = false;
            if (ClubBattleDataCenter.IsFighting() && castleInfo.isCompletePve == 1)
            {
                UIPanelManagerClub.GetInstance().OpenPanel("ClubFbPVPPanel", this.castleInfo.castleId);
            }
            else
            {
                UIPanelManagerClub.GetInstance().OpenPanel("ClubFbHelpHeroPanel", this.castleInfo.castleId);
            }
        }
    }

    public void OnCastlePVE()
    {
        if (castleInfo == null)
        {
            return;
        }
        // Only marks the click here; the panel opens later when the entrance panel calls
        // CheckCastleClick after data arrives.
        castleClicked = true;
        ClubBattleDataCenter.RequestBattleStatus();

    }
}
