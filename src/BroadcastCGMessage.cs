/// <summary>
/// Requests broadcast data: the system broadcast list, and a free-time query that sends a fixed int
/// 0 before the closing zero short.
/// </summary>
public class BroadcastCGMessage:CGMessage
{
    public static void CG_Get_SystemBroadcastList(bool needWait = true)
    {
        msgWriter = ObtainWriter(10402);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_FreeTime(bool needWait = true)
    {
        msgWriter = ObtainWriter(10404);
        msgWriter.writeInt(0);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
