/// <summary>
/// Posts turntable show and play replies to DynamicDataCenter, each wrapped in a one-element object
/// array.
/// </summary>
public class TurntableGCHandler
{
	public static void GC_Show_TurnTable( GC_Show_TurnTable_Msg msg )
	{
		DynamicDataCenter.ReceiveData( EmDataType.TURNTABLE_SHOW, new object[] { msg } );
	}

	public static void GC_Play_TurnTable( GC_Play_TurnTable_Msg msg )
	{
		DynamicDataCenter.ReceiveData( EmDataType.TURNTABLE_PLAY, new object[] { msg } );
	}
}
