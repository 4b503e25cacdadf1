/*
 * Encodes a type, progress and status int triple and the optional trailer, with Read and Write in
 * the same order.
 */
using UnityEngine;

public class SignInInfo
{
    public int type;
    public int progress;
    public int status;
    public short optionalSize;
    public byte[] optionalData;

    public SignInInfo() { }

    public void Read (MsgReader reader)
    {
        type = reader.readInt ();
        progress = reader.readInt ();
        status = reader.readInt ();
        // The size is stored even when it is zero or negative; in those cases no bytes are read
        // and optionalData is not touched.
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (type);
        writer.writeInt (progress);
        writer.writeInt (status);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
