/// <summary>
/// Builds and sends activity requests to the server. Each static method gets a writer for its
/// message id from ObtainWriter, writes its arguments in order, closes with a zero short and passes
/// needWait to SendPackage. The writer is held in the shared static msgWriter field, so one method
/// must finish sending before another starts building; otherwise both would write into the same
/// writer.
/// </summary>
public class ActivityCGMessage : CGMessage
{
    public static void CG_Show_ActivityDetail(int activityId, bool needWait = true)
    {
        msgWriter = ObtainWriter(10001);
        msgWriter.writeInt(activityId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_LimitRecruitDetail(bool needWait = true)
    {
        msgWriter = ObtainWriter(10007);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_ActivityReward(int activityId, int conditionId, int count, bool needWait = true)
    {
        // The order activityId, conditionId, count is the wire layout, so reordering these writes
        // changes the packet.
        msgWriter = ObtainWriter(10005);
        msgWriter.writeInt(activityId);
        msgWriter.writeInt(conditionId);
        msgWriter.writeInt(count);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Activity_Pvp(int heroId, bool needWait = true)
    {
        msgWriter = ObtainWriter(10011);
        msgWriter.writeInt(heroId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Exchange_Data(bool needWait = true)
    {
        msgWriter = ObtainWriter(10012);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Request_Exchange(int exchangeId, bool needWait = true)
    {
        msgWriter = ObtainWriter(10014);
        msgWriter.writeInt(exchangeId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
