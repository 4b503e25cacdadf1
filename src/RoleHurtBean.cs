/*
 * Decodes and encodes one player's damage entry: four ints, two longs, a UTF name and the optional
 * trailer, in the same order for Read and Write.
 */
using UnityEngine;

public class RoleHurtBean
{
	public int image;
	public int level;
	public int vipLevel;
	public int dareTotal;
	public long hurtTotal;
	public long uid;
	public string name;
	public short optionalSize;
	public byte[] optionalData;

	public RoleHurtBean() { }

	public void Read (MsgReader reader)
	{
		image = reader.readInt ();
		level = reader.readInt ();
		vipLevel = reader.readInt ();
		dareTotal = reader.readInt ();
		// The two longs follow the four ints directly; changing the read type of either breaks
		// every field read after it.
		hurtTotal = reader.readLong ();
		uid = reader.readLong ();
		name = reader.readUTF ();
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (image);
		writer.writeInt (level);
		writer.writeInt (vipLevel);
		writer.writeInt (dareTotal);
		writer.writeLong (hurtTotal);
		writer.writeLong (uid);
		writer.writeUTF (name);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
