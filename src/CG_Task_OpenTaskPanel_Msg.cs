//CG_Task_OpenTaskPanel CG_Task_OpenTaskPanel_Msg
public class CG_Task_OpenTaskPanel_Msg
{
    public short optionalSize;
    public byte[] optionalData;

    public CG_Task_OpenTaskPanel_Msg()
    {
    }

    /// <summary>
    /// The message carries only the trailer: a short size, then bytes if the size is positive.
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
        // A mismatch, such as size 5 with a null array, writes just 0 and no bytes.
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
