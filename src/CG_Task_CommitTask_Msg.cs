//CG_Task_CommitTask CG_Task_CommitTask_Msg
public class CG_Task_CommitTask_Msg
{
    public int taskId;
    public short optionalSize;
    public byte[] optionalData;

    public CG_Task_CommitTask_Msg()
    {
    }

    /// <summary>
    /// Reads the int taskId, then the optional trailer; a size of 0 or less leaves optionalData
    /// unchanged, null on a new instance.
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
        // Sends size and bytes only when optionalSize matches optionalData.Length, otherwise a
        // lone 0.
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
