/// <summary>
/// Forwards recruit data to RecruitDataCenter, or to DynamicDataCenter for special recruits, and
/// refreshes the free-recruit red point and notification.
/// </summary>
public class RecruitGCHandler
{
	public static void GC_Show_Recruit( GC_Show_Recruit_Msg msg )
	{
        RecruitDataCenter.ShowRecruit(msg);

        RedPointManager.GetInstance().RecruitCanFree();
        // The notification uses the cooldown of the entry at index EmRecruit.Int, so recruitList
        // must hold that index.
        NotificationManager.GetInstance().NotifyFreeRecruit(msg.recruitList[(int) EmRecruit.Int].freeCdTime);
	}
    public static void GC_Hero_Recruit_Specially(GC_Hero_Recruit_Specially_Msg msg)
    {
		DynamicDataCenter.ReceiveData(EmDataType.RECRUIT_SPECIALLY_HERO, new object[] { msg });
    }
    public static void GC_Hero_Recruit(GC_Hero_Recruit_Msg msg)
    {
        RecruitDataCenter.HeroRecruit(msg);
    }
}
