/*
 * Serializes a long uid and then an int mineId, followed by the optional trailer, in the same
 * order for both methods.
 */
using UnityEngine;

public class CG_Mine_Kick_Msg
{
	public long uid;
	public int mineId;
	//---------可选字段----------//
	public short optionalSize; //可选字段的总长度
	public byte[] optionalData; //可选数据的字节流
	
	public CG_Mine_Kick_Msg()
	{
		
	}
    public void Read(MsgReader reader)
    {
		// uid is read before mineId, which is the reverse of the beat-back message layout.
		uid = reader.readLong();
		mineId = reader.readInt();
		optionalSize = reader.readShort();
        if(optionalSize > 0){optionalData = reader.readBytes(optionalSize);}
    }

    public void Write(MsgWriter writer)
    {
		writer.writeLong(uid);
		writer.writeInt(mineId);
		// A mismatch between optionalSize and the array writes a zero count.
		if(optionalSize == 0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort(0);}else{
        writer.writeShort(optionalSize);
        writer.writeBytes(optionalData);   }
    }
}
