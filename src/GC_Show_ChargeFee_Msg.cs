/// <summary>
/// Holds a reply with a feedback code, a 32-bit chargeFeeRobState value and an optional
/// size-prefixed byte block, written in the same order it is read.
/// </summary>
public class GC_Show_ChargeFee_Msg {

    public int feedback /** int 32-bit */;

    /// <summary>
    /// 充值卡领取状态
    /// </summary>
    public int chargeFeeRobState /** int 32-bit */;

    public short optionalSize;

    public byte[] optionalData;

    public GC_Show_ChargeFee_Msg() {

	}

    public void Read(MsgReader reader) {
		feedback = reader.readInt();
		// The state integer follows feedback directly.
		chargeFeeRobState = reader.readInt();
        optionalSize = reader.readShort();
        
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}

	}

	public void Write(MsgWriter writer) {
		
		writer.writeInt((int)feedback);
		writer.writeInt((int)chargeFeeRobState);
        // Absent or mismatched optional data writes size 0.
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}

}
