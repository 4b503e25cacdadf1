/// <summary>
/// Hands guide data to BeginnersGuideLogic and opened-function lists or new openings to
/// RoleDataCenter, while the check-open-function reply is received but ignored.
/// </summary>
public class NewguideGCHandler
{
	public static void GC_Load_Newguide( GC_Load_Newguide_Msg msg )
	{
		BeginnersGuideLogic.OnGuideDataReceived(msg);
	}

	public static void GC_Load_OpenFunction( GC_Load_OpenFunction_Msg msg )
	{
		RoleDataCenter.OnOpenedFunctionDataReceived(msg);
	}

	public static void GC_Update_OpenFunction( GC_Update_OpenFunction_Msg msg )
	{
		RoleDataCenter.OnNewFunctionOpened(msg);
	}

	public static void GC_Check_OpenFunction( GC_Check_OpenFunction_Msg msg )
	{
	}
}
