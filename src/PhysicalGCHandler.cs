/// <summary>
/// Keeps stamina data in sync. Show and update messages both pass physicalInfo to RoleDataCenter
/// first and then to StrengthRaiseDataCenter. A free stamina-add reply only posts feedback value 1
/// to DynamicDataCenter and uses none of the message data.
/// </summary>
public class PhysicalGCHandler
{
	public static void GC_Show_Physical( GC_Show_Physical_Msg msg )
	{
		RoleDataCenter.UpdateRoleStrengthEnergyInfo(msg.physicalInfo);

        StrengthRaiseDataCenter.RefreshStrengthRaiseData(msg.physicalInfo);
	}

    public static void GC_Update_Physical( GC_Update_Physical_Msg msg )
    {
		RoleDataCenter.UpdateRoleStrengthEnergyInfo(msg.physicalInfo);

        StrengthRaiseDataCenter.RefreshStrengthRaiseData(msg.physicalInfo);
    }

    public static void GC_Free_Add_Physical( GC_Free_Add_Physical_Msg msg )
    {
		DynamicDataCenter.ReceiveData(EmDataType.STRENGTH_RAISE_FEEDBACK, new object[] { 1});
    }
}
