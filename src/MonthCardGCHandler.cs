/// <summary>
/// Forwards month-card show and update messages to ChargeDataCenter, then re-checks the month-card
/// red point so it reflects the data just stored.
/// </summary>
public class MonthCardGCHandler
{
	public static void GC_Show_MonthCard_Info( GC_Show_MonthCard_Info_Msg msg )
	{
		ChargeDataCenter.ReceiveMonthCardInfo(msg);

		RedPointManager.GetInstance().MonthCardCanAward();
	}

	public static void GC_Update_MonthCard_Info( GC_Update_MonthCard_Info_Msg msg )
	{
		ChargeDataCenter.UpdateMonthCardInfo(msg);

		RedPointManager.GetInstance().MonthCardCanAward();
	}
}
