/*
 * Serializes an id and a times count, both ints, and then the optional trailer; Read and Write
 * handle them in the same order.
 */
using UnityEngine;

public class CG_Lottery_Msg
{
	public int id;
	public int times;
	//---------可选字段----------//
	public short optionalSize; //可选字段的总长度
	public byte[] optionalData; //可选数据的字节流
	
	public CG_Lottery_Msg()
	{
		
	}
    public void Read(MsgReader reader)
    {
		id = reader.readInt();
		// times is read after id, so the sender must write id first.
		times = reader.readInt();
		optionalSize = reader.readShort();
        if(optionalSize > 0){optionalData = reader.readBytes(optionalSize);}
    }

    public void Write(MsgWriter writer)
    {
		writer.writeInt(id);
		writer.writeInt(times);
		// Any disagreement between optionalSize and the array writes a zero count instead of the
		// data.
		if(optionalSize == 0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort(0);}else{
        writer.writeShort(optionalSize);
        writer.writeBytes(optionalData);   }
    }
}
