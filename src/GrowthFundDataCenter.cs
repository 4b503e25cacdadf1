/*
 * Keeps the level-up fund state as static data. Init builds six entries from fund template 1, each
 * pairing a required level with its reward count. The show, active and award messages then record
 * whether the fund is active and which levels have a reward record. The panel reads the list
 * through GetGrowthFundList, and it stays null until a show message has been handled.
 */
using System.Collections.Generic;
using GameData;
using PMessage.LevelUpFund;
public class GrowthFundDataCenter
{
    public static int IsActive;
    
    private static List<GrowthFundData> growthFundList;

    public static void Init()
    {
        GrowthFundTemplateVO temp = GrowthFundTemplateVODataCenter.GetTemplateVO(1);
        GrowthFundData data1 = new GrowthFundData();
        data1.growthTmplData = new GrowthTmplData(temp.receiveLv1, temp.goldIngot1);
        GrowthFundData data2 = new GrowthFundData();
        data2.growthTmplData = new GrowthTmplData(temp.receiveLv2, temp.goldIngot2);
        GrowthFundData data3 = new GrowthFundData();
        data3.growthTmplData = new GrowthTmplData(temp.receiveLv3, temp.goldIngot3);
        GrowthFundData data4 = new GrowthFundData();
        data4.growthTmplData = new GrowthTmplData(temp.receiveLv4, temp.goldIngot4);
        GrowthFundData data5 = new GrowthFundData();
        data5.growthTmplData = new GrowthTmplData(temp.receiveLv5, temp.goldIngot5);
        GrowthFundData data6 = new GrowthFundData();
        data6.growthTmplData = new GrowthTmplData(temp.receiveLv6, temp.goldIngot6);
        growthFundList = new List<GrowthFundData>();
        growthFundList.Add(data1);
        growthFundList.Add(data2);
        growthFundList.Add(data3);
        growthFundList.Add(data4);
        growthFundList.Add(data5);
        growthFundList.Add(data6);
    }

    public static void GrowthFundShow(GC_Show_LevelUpFund_Msg msg)
    {
        // Rebuilds the list from the template on every show message, so reward records from
        // earlier messages are dropped and only those in this message remain.
        Init();
        IsActive = msg.isActive;
        foreach (var item in growthFundList)
        {
            // Matches rewards by level; a level with no entry in the message keeps fundRewardInfo
            // null.
            foreach (var item2 in msg.fundRewardList)
            {
                if (item2.lv == item.growthTmplData.lv)
                {
                    item.fundRewardInfo = item2;
                    break;
                }
            }  
        }
    }

    public static void GrowthFundActive(GC_Active_LevelUpFund_Msg msg)
    {
        IsActive = msg.isActive;
    }

    public static void GrowthFundAward(GC_Award_LevelUpFund_Msg msg)
    {
        // An award that arrives before any show message is ignored.
        if (growthFundList != null)
        {
            foreach (var item in growthFundList)
            {
                if (item.growthTmplData.lv == msg.fundRewardInfo.lv)
                {
                    item.fundRewardInfo = msg.fundRewardInfo;
                    break;
                }
            }  
        }
        
    }

    public static List<GrowthFundData> GetGrowthFundList()
    {
        return growthFundList;
    }

}
