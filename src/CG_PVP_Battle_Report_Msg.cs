/*
 * Carries a long pvpBattleId and then the optional trailer, and Write mirrors Read's order.
 */
using UnityEngine;

public class CG_PVP_Battle_Report_Msg
{
	public long pvpBattleId;
	//---------可选字段----------//
	public short optionalSize; //可选字段的总长度
	public byte[] optionalData; //可选数据的字节流
	
	public CG_PVP_Battle_Report_Msg()
	{
		
	}
    public void Read(MsgReader reader)
    {
		// The battle id is read as a long, so the sender must write it as a long as well.
		pvpBattleId = reader.readLong();
		optionalSize = reader.readShort();
        if(optionalSize > 0){optionalData = reader.readBytes(optionalSize);}
    }

    public void Write(MsgWriter writer)
    {
		writer.writeLong(pvpBattleId);
		// A null optionalData with a nonzero size writes only a zero count.
		if(optionalSize == 0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort(0);}else{
        writer.writeShort(optionalSize);
        writer.writeBytes(optionalData);   }
    }
}
