/*
 * Holds an int type followed by five strings, param1 through param5, always in that order in both
 * directions. A short-length byte trailer closes the record.
 */
using System;


public class AuditionBattleInfo
{

    public int type;
    public String param1;
    public String param2;
    public String param3;
    public String param4;
    public String param5;
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        // type is read before the strings and written before them, so all five strings are
        // positioned after it.
        type = reader.readInt();
        param1 = reader.readUTF();
        param2 = reader.readUTF();
        param3 = reader.readUTF();
        param4 = reader.readUTF();
        param5 = reader.readUTF();
        
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(type);
        writer.writeUTF(param1);
        writer.writeUTF(param2);
        writer.writeUTF(param3);
        writer.writeUTF(param4);
        writer.writeUTF(param5);
        
        // Unless optionalSize is nonzero and matches a non-null optionalData, the trailer shrinks
        // to a 0 length.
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
