/*
 * Serializes a chip code and a type, both ints, and then the optional trailer. Write mirrors Read
 * field for field.
 */
using UnityEngine;

public class CG_Grab_RoleList_Msg
{
	public int ornamentsChipCode;
	public int type;
	//---------可选字段----------//
	public short optionalSize; //可选字段的总长度
	public byte[] optionalData; //可选数据的字节流
	
	public CG_Grab_RoleList_Msg()
	{
		
	}
    public void Read(MsgReader reader)
    {
		// The chip code is read before type; reversing them would silently swap the two values.
		ornamentsChipCode = reader.readInt();
		type = reader.readInt();
		optionalSize = reader.readShort();
        if(optionalSize > 0){optionalData = reader.readBytes(optionalSize);}
    }

    public void Write(MsgWriter writer)
    {
		writer.writeInt(ornamentsChipCode);
		writer.writeInt(type);
		// A negative optionalSize can never equal an array length, so it is written as zero.
		if(optionalSize == 0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort(0);}else{
        writer.writeShort(optionalSize);
        writer.writeBytes(optionalData);   }
    }
}
