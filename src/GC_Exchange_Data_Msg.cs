/*
 * Moves feedback, activityId and lastTime as ints, then a counted list of ExchangeInfo entries,
 * then the optional block. The list is written as an int count followed by each entry's Write, and
 * read back by creating one ExchangeInfo per count.
 */
using System.Collections.Generic;

public class GC_Exchange_Data_Msg{
	public int feedback;
	public int activityId;
	public int lastTime;
	public List<ExchangeInfo> infoList;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Exchange_Data_Msg(){
		// Created here so Write can take Count without a prior Read; Read appends to this same
		// list.
		infoList = new List<ExchangeInfo>();
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		activityId = reader.readInt();
		lastTime = reader.readInt();
		// A count of 0 or less leaves infoList as it was and moves straight on to the optional
		// length.
		int _infoList_Count = reader.readInt();
		for(int i = 0; i < _infoList_Count; i++)
		{
			ExchangeInfo _infoList = new ExchangeInfo();
			_infoList.Read(reader);
			infoList.Add(_infoList);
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
		writer.writeInt(this.activityId);
		writer.writeInt(this.lastTime);
		// Count is read once, so with 4 entries the stream holds 4 then four ExchangeInfo records.
		int infoListCount = this.infoList.Count;
		writer.writeInt(infoListCount);
		for(int i = 0; i < infoListCount; i++)
		{
			infoList[i].Write(writer);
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
