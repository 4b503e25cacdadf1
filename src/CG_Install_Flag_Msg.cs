/*
 * Serializes flag1id and position as two ints and then the optional trailer; Write repeats the
 * order that Read uses.
 */
using UnityEngine;

public class CG_Install_Flag_Msg
{
	public int flag1id;
	public int position;
	//---------可选字段----------//
	public short optionalSize; //可选字段的总长度
	public byte[] optionalData; //可选数据的字节流
	
	public CG_Install_Flag_Msg()
	{
		
	}
    public void Read(MsgReader reader)
    {
		flag1id = reader.readInt();
		// position is read after flag1id, matching the order in which Write emits them.
		position = reader.readInt();
		optionalSize = reader.readShort();
        if(optionalSize > 0){optionalData = reader.readBytes(optionalSize);}
    }

    public void Write(MsgWriter writer)
    {
		writer.writeInt(flag1id);
		writer.writeInt(position);
		// A size of 2 with a 2-byte array writes 2 and those bytes; a size of 2 with a 3-byte
		// array writes 0.
		if(optionalSize == 0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort(0);}else{
        writer.writeShort(optionalSize);
        writer.writeBytes(optionalData);   }
    }
}
