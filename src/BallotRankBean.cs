/*
 * Serializes a name string, then the ints BallotCode and rank, then the short-length trailer.
 * Write follows Read's order so the two sides stay aligned on the stream.
 */
using System;


public class BallotRankBean
{

    public String name;
    public int BallotCode;
    public int rank;
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        name = reader.readUTF();
        BallotCode = reader.readInt();
        rank = reader.readInt();
        
        // Zero or negative lengths read no bytes, leaving optionalData untouched.
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeUTF(name);
        writer.writeInt(BallotCode);
        writer.writeInt(rank);
        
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
