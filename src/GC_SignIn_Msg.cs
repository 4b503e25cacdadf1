/*
 * Carries a result code and a single nested SignInInfo, which encodes its own fields between
 * feedback and the optional trailing bytes.
 */
using UnityEngine;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_SignIn_Msg
{
    public int feedback;
    public SignInInfo signInInfo = new SignInInfo();
    public short optionalSize;
    public byte[] optionalData;

    public GC_SignIn_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        // Read fills the SignInInfo created with the message, and Write needs that object to be
        // non-null.
        signInInfo.Read(reader);
        optionalSize = reader.readShort();
        // A length of 0 or less reads no bytes, so optionalData keeps its earlier value.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes( optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        signInInfo.Write(writer);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
            writer.writeShort(0);
        }
        else
        {           
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
