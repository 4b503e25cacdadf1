/*
 * Serializes four ints (limitCond, limitLv, clubId, limitVip) and then the optional trailer. Read
 * and Write use this exact sequence, which the peer must match.
 */
using UnityEngine;

public class CG_Modify_Club_Apply_Msg
{
	public int limitCond;
	public int limitLv;
	public int clubId;
	public int limitVip;
	//---------可选字段----------//
	public short optionalSize; //可选字段的总长度
	public byte[] optionalData; //可选数据的字节流
	
	public CG_Modify_Club_Apply_Msg()
	{
		
	}
    public void Read(MsgReader reader)
    {
		// All four ints share one type, so a reordering is not caught when the message is read and
		// simply swaps the values.
		limitCond = reader.readInt();
		limitLv = reader.readInt();
		clubId = reader.readInt();
		limitVip = reader.readInt();
		optionalSize = reader.readShort();
        if(optionalSize > 0){optionalData = reader.readBytes(optionalSize);}
    }

    public void Write(MsgWriter writer)
    {
		writer.writeInt(limitCond);
		writer.writeInt(limitLv);
		writer.writeInt(clubId);
		writer.writeInt(limitVip);
		// A mismatched size and array write a zero count instead of the data.
		if(optionalSize == 0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort(0);}else{
        writer.writeShort(optionalSize);
        writer.writeBytes(optionalData);   }
    }
}
