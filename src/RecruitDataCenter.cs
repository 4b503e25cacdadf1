/// <summary>
/// Caches the latest recruit listing, copying freeCdTime of the first entry whose recruitId is 2
/// into FreeTime, which keeps its old value when none matches, and forwards both recruit messages
/// through DynamicDataCenter.
/// </summary>
public class RecruitDataCenter
{
    public static GC_Show_Recruit_Msg recruitData;
    public const int RecruitItemID = 7;
    public static long FreeTime = 1000000000;
    public static void ShowRecruit(GC_Show_Recruit_Msg msg)
    {
        foreach (RecruitInfo temp in msg.recruitList)
        {
            if (temp.recruitId == 2)
            {
                FreeTime = temp.freeCdTime;
                break;
            }
        }
        recruitData = msg;
        DynamicDataCenter.ReceiveData(EmDataType.RECRUIT_SHOW, new object[] { msg }); 
    }

    public static void HeroRecruit(GC_Hero_Recruit_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.RECRUIT_HERO, new object[] { msg }); 
    }

}
