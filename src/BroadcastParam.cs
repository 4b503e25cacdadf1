/*
 * Carries a single string, param, followed by the short-length trailer, in the same order for Read
 * and Write.
 */
using System;


public class BroadcastParam
{

    public String param;
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        param = reader.readUTF();
        
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeUTF(param);
        
        // Sends the trailer bytes only when optionalSize matches optionalData's length; otherwise
        // it sends 0.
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
