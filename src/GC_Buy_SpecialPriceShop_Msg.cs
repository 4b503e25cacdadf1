/*
 * Encodes a reply as feedback and shopType ints, then a nested SpecialPriceShopInfo that
 * serializes itself, then the optional byte trailer. Both methods follow that same sequence.
 */
using UnityEngine;


public class GC_Buy_SpecialPriceShop_Msg
{
	public int feedback;
	
	public int shopType;
	
	public SpecialPriceShopInfo specialPriceShopInfo = new SpecialPriceShopInfo();
	
	public short optionalSize;
	public byte[] optionalData ;

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		shopType = reader.readInt();
		// The nested info's own Read must consume exactly what its Write emits, or the trailer
		// length read next will be taken from the wrong bytes.
		specialPriceShopInfo.Read(reader);
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
		
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(shopType);
		specialPriceShopInfo.Write(writer);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize )
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}

	}
}
