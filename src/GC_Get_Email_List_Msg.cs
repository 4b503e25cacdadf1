/*
 * Moves feedback, a counted list of Email entries and the optional block. Write sends an int count
 * and each Email's Write; Read builds one Email per count.
 */
using System.Collections.Generic;

public class GC_Get_Email_List_Msg{
	public int feedback;
	public List<Email> getEmailList;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Get_Email_List_Msg(){
		// Made here so Write can take Count; Read appends to this list.
		getEmailList = new List<Email>();
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// A count of 0 or less skips straight to the optional length.
		int _getEmailList_Count = reader.readInt();
		for(int i = 0; i < _getEmailList_Count; i++)
		{
			Email _getEmailList = new Email();
			_getEmailList.Read(reader);
			getEmailList.Add(_getEmailList);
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
		// The count is taken once and written before the emails, in list order.
		int getEmailListCount = this.getEmailList.Count;
		writer.writeInt(getEmailListCount);
		for(int i = 0; i < getEmailListCount; i++)
		{
			getEmailList[i].Write(writer);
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
