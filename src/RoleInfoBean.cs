/*
 * Serializes a role's base profile as a fixed run of fields: a long key, a UTF name, eight ints, a
 * long, two more ints and the optional trailer. Read and Write list them in the same order and
 * must stay aligned.
 */
using UnityEngine;

public class RoleInfoBean
{
	public long roleKey;
	public string name;
	public int image;
	public int lv;
	public int curExp;
	public int vipLv;
	public int vipIntegral;
	public int guid;
	public int pveNum;
	public int rechargeNum;
	public long nowarTime;
	public int clubId;
	public int renamecount;
	public short optionalSize;
	public byte[] optionalData;

	public RoleInfoBean() { }

	public void Read (MsgReader reader)
	{
		roleKey = reader.readLong ();
		name = reader.readUTF ();
		image = reader.readInt ();
		lv = reader.readInt ();
		curExp = reader.readInt ();
		vipLv = reader.readInt ();
		vipIntegral = reader.readInt ();
		guid = reader.readInt ();
		pveNum = reader.readInt ();
		rechargeNum = reader.readInt ();
		// nowarTime is the only long after roleKey, read between rechargeNum and clubId; reading
		// it as an int would misalign everything after it.
		nowarTime = reader.readLong ();
		clubId = reader.readInt ();
		renamecount = reader.readInt ();
		// A positive size pulls that many bytes; zero or negative leaves optionalData untouched.
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeLong (roleKey);
		writer.writeUTF (name);
		writer.writeInt (image);
		writer.writeInt (lv);
		writer.writeInt (curExp);
		writer.writeInt (vipLv);
		writer.writeInt (vipIntegral);
		writer.writeInt (guid);
		writer.writeInt (pveNum);
		writer.writeInt (rechargeNum);
		writer.writeLong (nowarTime);
		writer.writeInt (clubId);
		writer.writeInt (renamecount);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
