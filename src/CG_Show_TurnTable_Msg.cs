//CG_Show_TurnTable CG_Show_TurnTable_Msg
public class CG_Show_TurnTable_Msg
{
    public short optionalSize;
    public byte[] optionalData;

    public CG_Show_TurnTable_Msg()
    {
    }

    /// <summary>
    /// The message body is just the trailer: a short size, then that many bytes when the size is
    /// positive.
    /// </summary>
    public void Read(MsgReader reader)
    {
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        // Writes 0 whenever optionalData is null or its length differs from optionalSize, so
        // readers never expect missing bytes.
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
