/// <summary>
/// Forwards pet and flag list messages to GodBeastDataCenter, with separate entry points for a full
/// list (Get) and an update (Update) of each kind. The install and compose replies have empty
/// bodies and change nothing here.
/// </summary>
public class FlagGCHandler
{
    public static void GC_Install_Flag(GC_Install_Flag_Msg msg)
    {
    }

    public static void GC_Compose_Flag(GC_Compose_Flag_Msg msg)
    {
    }

    public static void GC_Compose_All_Flag(GC_Compose_All_Flag_Msg msg)
    {
    }

    public static void GC_Get_PetList(GC_Get_PetList_Msg msg)
    {
        GodBeastDataCenter.OnBeastDataReceived(msg);
    }

    public static void GC_Update_PetList(GC_Update_PetList_Msg msg)
    {
        GodBeastDataCenter.OnBeastDataUpdated(msg);
    }

    public static void GC_Get_FlagList(GC_Get_FlagList_Msg msg)
    {
        GodBeastDataCenter.OnBeastSoulDataReceived(msg);
    }

    public static void GC_Update_FlagList(GC_Update_FlagList_Msg msg)
    {
        GodBeastDataCenter.OnBeastSoulDataUpdated(msg);
    }
}
