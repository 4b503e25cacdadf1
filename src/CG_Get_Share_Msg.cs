/*
 * Serializes six int counters and statuses and one UTF string, then the optional trailer. Read and
 * Write handle the fields in the same order, and the peer must use that order too.
 */
using UnityEngine;

public class CG_Get_Share_Msg
{
	public int feedback;
	public int invitationcount;
	public int yestodayactivecount;
	public int todayactivecount;
	public int invitationstatus;
	public int getactionstatus;
	public string invitationnum;
	//---------可选字段----------//
	public short optionalSize; //可选字段的总长度
	public byte[] optionalData; //可选数据的字节流
	
	public CG_Get_Share_Msg()
	{
		
	}
    public void Read(MsgReader reader)
    {
		// Field order here is the wire order; swapping any two reads shifts every later field onto
		// the wrong bytes.
		feedback = reader.readInt();
		invitationcount = reader.readInt();
		yestodayactivecount = reader.readInt();
		todayactivecount = reader.readInt();
		invitationstatus = reader.readInt();
		getactionstatus = reader.readInt();
		invitationnum = reader.readUTF();
		optionalSize = reader.readShort();
        if(optionalSize > 0){optionalData = reader.readBytes(optionalSize);}
    }

    public void Write(MsgWriter writer)
    {
		writer.writeInt(feedback);
		writer.writeInt(invitationcount);
		writer.writeInt(yestodayactivecount);
		writer.writeInt(todayactivecount);
		writer.writeInt(invitationstatus);
		writer.writeInt(getactionstatus);
		writer.writeUTF(invitationnum);
		// The trailer comes after the string. A size of 4 with a 4-byte array writes 4 and then
		// those bytes; any other pairing writes 0.
		if(optionalSize == 0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort(0);}else{
        writer.writeShort(optionalSize);
        writer.writeBytes(optionalData);   }
    }
}
