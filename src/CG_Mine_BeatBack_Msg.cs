/*
 * Serializes an int mineId and a long uid, in that order, followed by the optional trailer.
 */
using UnityEngine;

public class CG_Mine_BeatBack_Msg
{
	public int mineId;
	public long uid;
	//---------可选字段----------//
	public short optionalSize; //可选字段的总长度
	public byte[] optionalData; //可选数据的字节流
	
	public CG_Mine_BeatBack_Msg()
	{
		
	}
    public void Read(MsgReader reader)
    {
		mineId = reader.readInt();
		// uid follows mineId here, whereas the kick message puts uid first, so the two layouts are
		// not interchangeable.
		uid = reader.readLong();
		optionalSize = reader.readShort();
        if(optionalSize > 0){optionalData = reader.readBytes(optionalSize);}
    }

    public void Write(MsgWriter writer)
    {
		writer.writeInt(mineId);
		writer.writeLong(uid);
		// The trailer is written only when the array length equals optionalSize.
		if(optionalSize == 0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort(0);}else{
        writer.writeShort(optionalSize);
        writer.writeBytes(optionalData);   }
    }
}
