/*
 * Moves feedback, a counted list of Broadcast entries and the optional block. Write sends an int
 * count then each entry's Write; Read creates one Broadcast per count.
 */
using System.Collections.Generic;

public class GC_Get_BroadcastList_Msg{
	public int feedback;
	public List<Broadcast> broadcastList;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Get_BroadcastList_Msg(){
		// Made up front so Write can take Count and Read can append.
		broadcastList = new List<Broadcast>();
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// A count of 0 or less adds nothing before the optional length is read.
		int _broadcastList_Count = reader.readInt();
		for(int i = 0; i < _broadcastList_Count; i++)
		{
			Broadcast _broadcastList = new Broadcast();
			_broadcastList.Read(reader);
			broadcastList.Add(_broadcastList);
		}
		optionalSize = reader.readShort();
		if(optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		// The count is taken once, so the stream holds exactly that many Broadcast records.
		int broadcastListCount = this.broadcastList.Count;
		writer.writeInt(broadcastListCount);
		for(int i = 0; i < broadcastListCount; i++)
		{
			broadcastList[i].Write(writer);
		}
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
