/// <summary>
/// Sends a code string as a UTF field under id 10500; the reply comes back as 10501.
/// </summary>
public class CdkCGMessage : CGMessage
{
    public static void CG_Draw_Cdk(string cdk, bool needWait = true)
    {
        msgWriter = ObtainWriter(10500);
        msgWriter.writeUTF(cdk);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
