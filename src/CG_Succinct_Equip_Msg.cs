//CG_Succinct_Equip CG_Succinct_Equip_Msg
public class CG_Succinct_Equip_Msg
{
    public long equipKey;
    public int type;
    public int times;
    public short optionalSize;
    public byte[] optionalData;

    public CG_Succinct_Equip_Msg()
    {
    }

    /// <summary>
    /// Reads equipKey, type and times in that order, then the trailer, exactly as Write emits them;
    /// swapping type and times on one side alone would go unnoticed but mix the values.
    /// </summary>
    public void Read(MsgReader reader)
    {
        this.equipKey = reader.readLong();
        this.type = reader.readInt();
        this.times = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(equipKey);
        writer.writeInt(type);
        writer.writeInt(times);
        // Any mismatch between optionalSize and the array collapses the trailer to a single 0.
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize )
        {
            writer.writeShort(0);
        }else
        {
            writer.writeShort(this.optionalSize);
            writer.writeBytes(this.optionalData);
        }
    }
}
