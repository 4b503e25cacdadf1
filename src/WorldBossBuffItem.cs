/*
 * Shows one world-boss buff: its name and description, an icon tinted white or gray by whether the
 * player has it, the player who triggered it, and a refresh countdown. SetBuffData fills the entry
 * and chooses between the countdown and the ended hint. While time remains, Update recomputes the
 * remaining seconds each frame from the shared timing in WorldBossDataCenter.
 */
using UnityEngine;

public class WorldBossBuffItem : MonoBehaviour 
{
    public UILabel lblBuffName;                     //BUFF名字  
    public UIVIPCtrl vipCtrl;                       //玩家VIP等级         
    public UILabel lblBuffEffectDes;                //Buff效果说明
    public UIImageCtrl imgBuffIcon;                 //Buff图标
    public GameObject objBuffTriggerplayer;         //玩家有名字时才显示信息  
                                                    
    public UILabel lblBuffTriggerplayer;            //激活BUFF玩家名字
    
    public UILabel lblBuffTriggerCD;                //BUFF刷新时间
    public GameObject objBuffTriggerCD;             //刷新时间提示
    public GameObject objBuffTriggerCDEnd;          //CD时间到时专用提示
    [HideInInspector]
    public float leftCDTime;
    [HideInInspector]
    public bool isBuffTriggered;

    void Update()
    {
        if (gameObject.activeInHierarchy && leftCDTime > 0)
        {
            // Remaining time is lastUpdateBossCDTime minus the current real time, plus the surplus
            // time from milliseconds to seconds. A last update at 100 s, now 130 s and 90000 ms
            // give 100 - 130 + 90 = 60 s.
            leftCDTime = WorldBossDataCenter.lastUpdateBossCDTime - Time.realtimeSinceStartup + WorldBossDataCenter.worldBossInfo.getbuffsurplustime / 1000;
            lblBuffTriggerCD.text = MUtils.GetTimeString(leftCDTime);
            if (leftCDTime <= 0)
            {
                leftCDTime = -1;
                objBuffTriggerCD.SetActive(false); 
                objBuffTriggerCDEnd.SetActive(true);
            }
        }
    }

    //传入ID,CD时间
    public void SetBuffData(int buffID, long triggerCD, BossRole buffrole, bool isHaveBuff)
    {
        // triggerCD only decides between countdown and ended state. The countdown value itself
        // comes from WorldBossDataCenter, not from triggerCD.
        if (triggerCD <= 0)
        {
            leftCDTime = -1;
            objBuffTriggerCD.SetActive(false);
            objBuffTriggerCDEnd.SetActive(true);
        }
        else
        {
            objBuffTriggerCD.SetActive(true);
            objBuffTriggerCDEnd.SetActive(false); 
            leftCDTime = WorldBossDataCenter.lastUpdateBossCDTime - Time.realtimeSinceStartup + WorldBossDataCenter.worldBossInfo.getbuffsurplustime / 1000;
        }
        isBuffTriggered = isHaveBuff;
        PvPBUFFTemplateVO buffVo = PvPBUFFTemplateVODataCenter.GetTemplateVO(buffID);
        if (buffVo != null)
        {
            lblBuffName.text = StormLocalization.Get(buffVo.nameId);
            lblBuffEffectDes.text = StormLocalization.Get(buffVo.descId);
        }

        if (isHaveBuff)
        {
            imgBuffIcon.SetColor(Color.white);
        }
        else
        {
            imgBuffIcon.SetColor(Color.gray);
        }
        // The trigger-player row is visible only when a nickname exists. The name label and VIP
        // are set in either case.
        objBuffTriggerplayer.SetActive(!string.IsNullOrEmpty(buffrole.nickname));
        lblBuffTriggerplayer.text = SystemDataCenter.combineClubAndName(buffrole.nickname, buffrole.clubFlag);
        vipCtrl.SetVIP(buffrole.vip);
    }

    public void OnIconClicked()
    {
        // Tapping a buff the player lacks shows a tip with the configured buff time, converted
        // from milliseconds to seconds. Tapping an owned buff does nothing.
        if (!isBuffTriggered)
        {
            UIPopTipsManager.PopText(string.Format(StormLocalization.Get("WorldBoss_OnlyInRefressTimeCankill"), MUtils.GetTimeString(StaticDataCenter.GetConstVO().worldbossbufftime/1000)));
            return;
        }
    }

    public void OnCloseClicked()
    {
        gameObject.SetActive(false);
    }

}
