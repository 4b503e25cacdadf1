/// <summary>
/// Posts each smelter reply to DynamicDataCenter under its own EmDataType key, covering decompose
/// and recover results and their show replies. Every payload is the message wrapped in a
/// one-element object array.
/// </summary>
public class SmelterGCHandler
{
	public static void GC_Smelter_Decompose( GC_Smelter_Decompose_Msg msg )
	{
		DynamicDataCenter.ReceiveData(EmDataType.RETRIEVE_SPLIT, new object[] { msg } );
	}

	public static void GC_Smelter_Recover( GC_Smelter_Recover_Msg msg )
	{
		DynamicDataCenter.ReceiveData(EmDataType.RETRIEVE_REBRON, new object[] { msg } );
	}

	public static void GC_Smelter_Show_Decompose( GC_Smelter_Show_Decompose_Msg msg )
	{
		DynamicDataCenter.ReceiveData(EmDataType.RETRIEVE_SHOW_SPLIT, new object[] { msg } );
	}

	public static void GC_Smelter_Show_Recover( GC_Smelter_Show_Recover_Msg msg )
	{
		DynamicDataCenter.ReceiveData(EmDataType.RETRIEVE_SHOW_REBRON, new object[] { msg } );
	}
}
