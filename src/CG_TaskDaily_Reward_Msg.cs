//CG_TaskDaily_Reward CG_TaskDaily_Reward_Msg
public class CG_TaskDaily_Reward_Msg
{
    public int taskId;
    public short optionalSize;
    public byte[] optionalData;

    public CG_TaskDaily_Reward_Msg()
    {
    }

    /// <summary>
    /// Reads taskId before the trailer, the same order Write uses; a size of 0 or less reads no
    /// bytes.
    /// </summary>
    public void Read(MsgReader reader)
    {
        this.taskId = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(taskId);
        // Writes 0 when the size is zero or negative, the array is null, or its length differs;
        // otherwise size and bytes.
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
