//CG_TaskDaily_IntegrationReward CG_TaskDaily_IntegrationReward_Msg
public class CG_TaskDaily_IntegrationReward_Msg
{
    public int rewardId;
    public short optionalSize;
    public byte[] optionalData;

    public CG_TaskDaily_IntegrationReward_Msg()
    {
    }

    /// <summary>
    /// Reads rewardId, then a short size; a positive size is followed by exactly that many bytes.
    /// </summary>
    public void Read(MsgReader reader)
    {
        this.rewardId = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(rewardId);
        // Example: optionalSize 2 with bytes of length 2 writes 2 and both; with length 3 it
        // writes 0 and drops the bytes.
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
