/// <summary>
/// Holds an int feedback code and an optional byte block, both methods using the order feedback,
/// short length, bytes.
/// </summary>
public class GC_Equip_Artifact_Msg{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Equip_Artifact_Msg(){
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		optionalSize = reader.readShort();
		if(optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		// A null array, zero size or length mismatch all send length 0 so the stream stays
		// consistent.
		if(this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(this.optionalSize);
			writer.writeBytes(this.optionalData);
		}
	}
}
