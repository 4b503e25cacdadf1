//CG_WarDaily_End CG_WarDaily_End_Msg
public class CG_WarDaily_End_Msg
{
    public short optionalSize;
    public byte[] optionalData;
    /// <summary>
    /// Allocated up front so Read can fill it in place without a null check.
    /// </summary>
    public WarDailyEnd warDailyEnd = new WarDailyEnd();

    public CG_WarDaily_End_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        // warDailyEnd consumes its own fields first, so the trailer is read only after them,
        // matching Write.
        this.warDailyEnd.Read(reader);
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        warDailyEnd.Write(writer);
        // A mismatch between optionalSize and the array writes 0 with no bytes.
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
