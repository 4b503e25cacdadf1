//CG_Tab_Data CG_Tab_Data_Msg
public class CG_Tab_Data_Msg
{
    public int tab;
    public int areaId;
    public short optionalSize;
    public byte[] optionalData;

    public CG_Tab_Data_Msg()
    {
    }

    /// <summary>
    /// Reads tab, areaId, then the trailer in Write's order; as two ints, tab and areaId would swap
    /// silently if only one side changed.
    /// </summary>
    public void Read(MsgReader reader)
    {
        this.tab = reader.readInt();
        this.areaId = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(tab);
        writer.writeInt(areaId);
        // The trailer goes out only when optionalData's length equals optionalSize; otherwise 0 is
        // written alone.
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
