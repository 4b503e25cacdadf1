/*
 * Sends the two sign-in requests, each as its id, any int argument and a zero short, through the
 * shared msgWriter.
 */
using UnityEngine;

public class SignInCGMessage : CGMessage
{
    public SignInCGMessage() : base() { }

    //发送 请求传记签到面板数据 (13100)
    public static void CG_Show_SignIn(bool needWait = true)
    {
        msgWriter = ObtainWriter(13100);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //发送 签到 (13102)
    public static void CG_SignIn(int type, bool needWait = true)
    {
        msgWriter = ObtainWriter(13102);
        // The int type comes before the trailer. For type 1 the body is int 1, short 0.
        msgWriter.writeInt(type);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
