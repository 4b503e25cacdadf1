/*
 * Serializes a long rolekey, an int chip code and an int type, in that order, followed by the
 * optional trailer. Write emits the fields in exactly the sequence Read expects.
 */
using UnityEngine;

public class CG_Grab_OrnamentsChip_Msg
{
	public long rolekey;
	public int ornamentsChipCode;
	public int type;
	//---------可选字段----------//
	public short optionalSize; //可选字段的总长度
	public byte[] optionalData; //可选数据的字节流
	
	public CG_Grab_OrnamentsChip_Msg()
	{
		
	}
    public void Read(MsgReader reader)
    {
		// rolekey is read as a long before both ints, so the sender must put the long first as
		// well.
		rolekey = reader.readLong();
		ornamentsChipCode = reader.readInt();
		type = reader.readInt();
		optionalSize = reader.readShort();
        if(optionalSize > 0){optionalData = reader.readBytes(optionalSize);}
    }

    public void Write(MsgWriter writer)
    {
		writer.writeLong(rolekey);
		writer.writeInt(ornamentsChipCode);
		writer.writeInt(type);
		// Because optionalSize is a short, the trailer length cannot exceed 32767 bytes.
		if(optionalSize == 0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort(0);}else{
        writer.writeShort(optionalSize);
        writer.writeBytes(optionalData);   }
    }
}
