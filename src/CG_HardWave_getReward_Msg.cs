/*
 * Serializes a chapterId and a rewardId as two ints and then the optional trailer, with Read and
 * Write using the same order.
 */
using UnityEngine;

public class CG_HardWave_getReward_Msg
{
	public int chapterId;
	public int rewardId;
	//---------可选字段----------//
	public short optionalSize; //可选字段的总长度
	public byte[] optionalData; //可选数据的字节流
	
	public CG_HardWave_getReward_Msg()
	{
		
	}
    public void Read(MsgReader reader)
    {
		// chapterId precedes rewardId on the wire, and the peer must keep this order.
		chapterId = reader.readInt();
		rewardId = reader.readInt();
		optionalSize = reader.readShort();
        if(optionalSize > 0){optionalData = reader.readBytes(optionalSize);}
    }

    public void Write(MsgWriter writer)
    {
		writer.writeInt(chapterId);
		writer.writeInt(rewardId);
		// The trailer is written only when optionalData holds exactly optionalSize bytes.
		if(optionalSize == 0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort(0);}else{
        writer.writeShort(optionalSize);
        writer.writeBytes(optionalData);   }
    }
}
