/*
 * Serializes a recruitId and an isFree flag, both ints, followed by the optional trailer, in a
 * matching order for Read and Write.
 */
using UnityEngine;

public class CG_Hero_Recruit_Msg
{
	public int recruitId;
	public int isFree;
	//---------可选字段----------//
	public short optionalSize; //可选字段的总长度
	public byte[] optionalData; //可选数据的字节流
	
	public CG_Hero_Recruit_Msg()
	{
		
	}
    public void Read(MsgReader reader)
    {
		recruitId = reader.readInt();
		// isFree is carried as an int rather than a bool, so any int value passes through
		// unchanged.
		isFree = reader.readInt();
		optionalSize = reader.readShort();
        if(optionalSize > 0){optionalData = reader.readBytes(optionalSize);}
    }

    public void Write(MsgWriter writer)
    {
		writer.writeInt(recruitId);
		writer.writeInt(isFree);
		// A mismatched size and array fall back to writing a zero count.
		if(optionalSize == 0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort(0);}else{
        writer.writeShort(optionalSize);
        writer.writeBytes(optionalData);   }
    }
}
