/// <summary>
/// Carries feedback plus three ints, yestodayactivecount, todayactivecount and getactionstatus,
/// then the optional byte block.
/// </summary>
public class GC_Get_ActionCount_Msg{
	public int feedback;
	public int yestodayactivecount;
	public int todayactivecount;
	public int getactionstatus;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Get_ActionCount_Msg(){
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// The three counters are read in exactly this order, matching Write; they are all ints, so
		// swapping two of them in only one method would silently exchange their values.
		yestodayactivecount = reader.readInt();
		todayactivecount = reader.readInt();
		getactionstatus = reader.readInt();
		optionalSize = reader.readShort();
		if(optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		writer.writeInt(this.yestodayactivecount);
		writer.writeInt(this.todayactivecount);
		writer.writeInt(this.getactionstatus);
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
