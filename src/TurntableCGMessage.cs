/// <summary>
/// Sends two turntable requests. 14500 carries no fields, and 14501 carries the play count as one
/// int. Each is followed by a closing zero short before SendPackage.
/// </summary>
public class TurntableCGMessage : CGMessage
{
    //显示转盘
    public static void CG_Show_TurnTable(bool needWait = true)
    {
        msgWriter = ObtainWriter(14500);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //转动转盘
    public static void CG_Play_TurnTable(int playCount, bool needWait = true)
    {
        msgWriter = ObtainWriter(14501);

        msgWriter.writeInt(playCount);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
