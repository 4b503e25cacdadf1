/*
 * Serializes just the optional trailer, as a short length and then the raw bytes.
 */
using UnityEngine;

public class CG_Mammon_Broad_Msg
{
	//---------可选字段----------//
	public short optionalSize; //可选字段的总长度
	public byte[] optionalData; //可选数据的字节流
	
	public CG_Mammon_Broad_Msg()
	{
		
	}
    public void Read(MsgReader reader)
    {optionalSize = reader.readShort();
        if(optionalSize > 0){optionalData = reader.readBytes(optionalSize);}
    }

    public void Write(MsgWriter writer)
    {if(optionalSize == 0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort(0);}else{
        writer.writeShort(optionalSize);
        writer.writeBytes(optionalData);   }
    }
}
