/// <summary>
/// Passes the full function on/off list, and later updated lists, to FunctionOpenMgr.
/// </summary>
public class OffonGCHandler
{
	public static void GC_Offon( GC_Offon_Msg msg )
	{
		FunctionOpenMgr.ReceiveFunctionList(msg);
	}

	public static void GC_Update_Offon( GC_Update_Offon_Msg msg )
	{
		FunctionOpenMgr.UpdateFunctionOffon(msg.offOnDataList);
	}
}
