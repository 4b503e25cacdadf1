/// <summary>
/// 排名数据
/// </summary>
public class RankingDataCenter
{
    public const ERankingType CompetitionKey = ERankingType.CompetitionRanking;
    /// <summary>
    /// Self-rank messages per ranking type, filled by OnCommonSelfRankDataReceived and set back to
    /// null by OnPanelOpened.
    /// </summary>
    public static GC_Self_Rank_Msg pvpRankingSelfData = null;
    public static GC_Self_Rank_Msg powerRankingSelfData;
    public static GC_Self_Rank_Msg fuBenRankingSelfData;
    public static GC_Self_Rank_Msg towerRankingSelfData;

    public static GC_Self_Rank_Msg heroRankingSelfData;
    public static GC_Self_Rank_Msg equipmentRankingSelfData;
    public static GC_Self_Rank_Msg ornamentRankingSelfData;
    public static GC_Self_Rank_Msg competitionRankingSelfData;


    /// <summary>
    /// The four GC_Show_Rank_Msg lists and competitionRankingData are filled by
    /// OnCommonRankListReceived; hero, equipment and ornament lists come from their own handlers.
    /// </summary>
    public static GC_Show_Rank_Msg pvpRankingList;
    public static GC_Show_Rank_Msg powerRankingList;
    public static GC_Show_Rank_Msg fuBenRankingList;
    public static GC_Show_Rank_Msg towerRankingList;

    public static GC_HeroShow_Rank_Msg heroRankingList;
    public static GC_EquipOrnamentsShow_Rank_Msg equipmentRankingList;
    public static GC_EquipOrnamentsShow_Rank_Msg ornamentRankingList;
    public static GC_Show_Club_Rank_Msg clubRankingData;

    public static GC_Show_Rank_Msg competitionRankingData;

    public static int selfPvpRank = 0;    //自己的pvp排名
    public static int selfLevelRank = 0;  //自己的等级排名
    public static int selfPowerRank = 0;  //自己的战力排名
    public static int selfFubenRank = 0;  //自己的副本排名

    /// <summary>
    /// 当排名界面被打开的时候调用此委托初始化资料
    /// </summary>
    public static void OnPanelOpened()
    {
        //清空数据
        pvpRankingSelfData = null;
        // Every cached message is set to null, so until new replies arrive the panel reads null
        // rather than the previous opening's data; the four selfXRank ints are not touched.
        powerRankingSelfData = null;
        fuBenRankingSelfData = null;
        towerRankingSelfData = null;
        heroRankingSelfData = null;
        equipmentRankingSelfData = null;
        ornamentRankingSelfData = null;

        pvpRankingList = null;
        powerRankingList = null;
        fuBenRankingList = null;
        towerRankingList = null;

        heroRankingList = null;
        equipmentRankingList = null;
        ornamentRankingList = null;
        clubRankingData = null;

        competitionRankingData = null;
        competitionRankingSelfData = null;

    }

    public static void OnCommonRankListReceived(GC_Show_Rank_Msg msg)
    {
        // rankType is cast to ERankingType; a type outside these five is not cached but is still
        // passed on below.
        switch ((ERankingType)msg.rankType)
        {
            case ERankingType.PvpRanking:
                pvpRankingList = msg;
                break;

            case ERankingType.PowerRanking:
                powerRankingList = msg;
                break;

            case ERankingType.FubenRanking:
                fuBenRankingList = msg;
                break;

            case ERankingType.TowerStarRanking:
                towerRankingList = msg;
                break;

            case ERankingType.CompetitionRanking:
                competitionRankingData = msg;
                break;
            default:
                break;

        }


        // Sent for every message, cached or not, with the message as its one argument.
        DynamicDataCenter.ReceiveData(EmDataType.RANKING_SHOW, new object[] { msg });
    }


    public static void OnCommonSelfRankDataReceived(GC_Self_Rank_Msg msg)
    {
        // Self data for hero, equipment and ornament rankings also arrives through this common
        // message, although their lists have their own messages.
        switch ((ERankingType)msg.rankType)
        {
            case ERankingType.PvpRanking:
                pvpRankingSelfData = msg;
                break;

            case ERankingType.PowerRanking:
                powerRankingSelfData = msg;
                break;

            case ERankingType.FubenRanking:
                fuBenRankingSelfData = msg;
                break;

            case ERankingType.HeroRanking:
                heroRankingSelfData = msg;
                break;

            case ERankingType.EquipmentRanking:
                equipmentRankingSelfData = msg;
                break;
            case ERankingType.OrnamentRanking:
                ornamentRankingSelfData = msg;
                break;
            case ERankingType.TowerStarRanking:
                towerRankingSelfData = msg;
                break;
            case ERankingType.CompetitionRanking:
                competitionRankingSelfData = msg;
                break;
            default:
                break;
        
        
        }

        // Sent for every self-rank message, including types not cached above.
        DynamicDataCenter.ReceiveData(EmDataType.RANKING_SELF, new object[] { msg });
    }


    public static void OnHeroRankListReceived(GC_HeroShow_Rank_Msg msg)
    {
        heroRankingList = msg;

        DynamicDataCenter.ReceiveData(EmDataType.RANKING_HERO, new object[] { msg });
    }

    public static void OnEquipOrnamentListReceived(GC_EquipOrnamentsShow_Rank_Msg msg)
    {
        // rankType 9 goes to the equipment list and notice; any other value goes to the ornament
        // list and notice.
        if (msg.rankType == 9)
        {
            equipmentRankingList = msg;
            DynamicDataCenter.ReceiveData(EmDataType.RANKING_EQUIPMENT, new object[] { msg });
        }
        else
        {
            ornamentRankingList = msg;
            DynamicDataCenter.ReceiveData(EmDataType.RANKING_ORNAMNET, new object[] { msg });
        }
    }

    public static void RemveAllDatas()
    {
    }
}
