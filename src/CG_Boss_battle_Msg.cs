/// <summary>
/// Holds a single long key followed by a short length and optional trailer bytes, in matching order
/// both ways.
/// </summary>
public class CG_Boss_battle_Msg
{

    public long key;
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        key = reader.readLong();
        
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(key);
        
        // Write sends 0 in place of a trailer whose length does not match optionalSize.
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
