//CG_UpTrait_HeroInfo CG_UpTrait_HeroInfo_Msg
public class CG_UpTrait_HeroInfo_Msg
{
    public long key;
    public short optionalSize;
    public byte[] optionalData;

    public CG_UpTrait_HeroInfo_Msg()
    {
    }

    /// <summary>
    /// Reads the long key, then a short size; only a positive size is followed by a byte read.
    /// </summary>
    public void Read(MsgReader reader)
    {
        this.key = reader.readLong();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(key);
        // optionalSize must equal optionalData.Length for the bytes to be sent; otherwise the
        // trailer is a single 0.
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
