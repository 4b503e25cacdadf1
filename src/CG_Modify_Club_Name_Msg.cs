/*
 * Serializes two UTF strings, clubName and clubFlag, then an int clubId and the optional trailer,
 * in the same order for Read and Write.
 */
using UnityEngine;

public class CG_Modify_Club_Name_Msg
{
	public string clubName;
	public string clubFlag;
	public int clubId;
	//---------可选字段----------//
	public short optionalSize; //可选字段的总长度
	public byte[] optionalData; //可选数据的字节流
	
	public CG_Modify_Club_Name_Msg()
	{
		
	}
    public void Read(MsgReader reader)
    {
		// clubName is read before clubFlag; swapping them would exchange the two strings without
		// any error.
		clubName = reader.readUTF();
		clubFlag = reader.readUTF();
		clubId = reader.readInt();
		optionalSize = reader.readShort();
        if(optionalSize > 0){optionalData = reader.readBytes(optionalSize);}
    }

    public void Write(MsgWriter writer)
    {
		writer.writeUTF(clubName);
		writer.writeUTF(clubFlag);
		writer.writeInt(clubId);
		// The trailer is emitted only for a non-null array whose length equals optionalSize.
		if(optionalSize == 0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort(0);}else{
        writer.writeShort(optionalSize);
        writer.writeBytes(optionalData);   }
    }
}
