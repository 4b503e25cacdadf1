/*
 * Carries a set of resource amounts: a diamond int, a gold long, then eight ints and the optional
 * trailer, read and written in one shared order.
 */
using UnityEngine;

public class RoleResBean
{
	public int diamond;
	public long gold;
	public int exploit;
	public int herosoul;
	public int expPool;
	public int essence;
	public int goldPetScore;
	public int artifactessence;
	public int turntableessence;
	public int mineral;
	public short optionalSize;
	public byte[] optionalData;

	public RoleResBean() { }

	public void Read (MsgReader reader)
	{
		diamond = reader.readInt ();
		// gold alone uses the long read and write; switching either side to int would shift every
		// later field.
		gold = reader.readLong ();
		exploit = reader.readInt ();
		herosoul = reader.readInt ();
		expPool = reader.readInt ();
		essence = reader.readInt ();
		goldPetScore = reader.readInt ();
		artifactessence = reader.readInt ();
		turntableessence = reader.readInt ();
		mineral = reader.readInt ();
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (diamond);
		writer.writeLong (gold);
		writer.writeInt (exploit);
		writer.writeInt (herosoul);
		writer.writeInt (expPool);
		writer.writeInt (essence);
		writer.writeInt (goldPetScore);
		writer.writeInt (artifactessence);
		writer.writeInt (turntableessence);
		writer.writeInt (mineral);
		// For example optionalSize 2 with a 2-byte array writes 2 and both bytes, while a null
		// array writes only 0.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
