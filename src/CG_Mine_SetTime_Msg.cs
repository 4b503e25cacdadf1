/*
 * Serializes mineId and time as two ints and then the optional trailer, in matching order for both
 * methods.
 */
using UnityEngine;

public class CG_Mine_SetTime_Msg
{
	public int mineId;
	public int time;
	//---------可选字段----------//
	public short optionalSize; //可选字段的总长度
	public byte[] optionalData; //可选数据的字节流
	
	public CG_Mine_SetTime_Msg()
	{
		
	}
    public void Read(MsgReader reader)
    {
		mineId = reader.readInt();
		// time is read after mineId; the sender must emit them in the same order.
		time = reader.readInt();
		optionalSize = reader.readShort();
        if(optionalSize > 0){optionalData = reader.readBytes(optionalSize);}
    }

    public void Write(MsgWriter writer)
    {
		writer.writeInt(mineId);
		writer.writeInt(time);
		// A size of 1 with a 1-byte array writes both the count and the byte; any mismatch writes
		// 0.
		if(optionalSize == 0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort(0);}else{
        writer.writeShort(optionalSize);
        writer.writeBytes(optionalData);   }
    }
}
