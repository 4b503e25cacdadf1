/*
 * Reads and writes a gift record: a long key, an int id, a UTF string, three ints and the optional
 * trailer, with Read and Write keeping one order.
 */
using UnityEngine;

public class RoleGiftInfoBean
{
	public long giftKey;
	public int giftId;
	public string giftRoleName;
	public int useNum;
	public int isGet;
	public int giftState;
	public short optionalSize;
	public byte[] optionalData;

	public RoleGiftInfoBean() { }

	public void Read (MsgReader reader)
	{
		giftKey = reader.readLong ();
		giftId = reader.readInt ();
		// The string sits between giftId and useNum on the wire, so its position must match in
		// Write.
		giftRoleName = reader.readUTF ();
		useNum = reader.readInt ();
		isGet = reader.readInt ();
		giftState = reader.readInt ();
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeLong (giftKey);
		writer.writeInt (giftId);
		writer.writeUTF (giftRoleName);
		writer.writeInt (useNum);
		writer.writeInt (isGet);
		writer.writeInt (giftState);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
