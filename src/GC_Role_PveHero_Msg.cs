/*
 * Decodes and encodes a reply made of a feedback code, a count-prefixed list of hero entries and
 * an optional trailing byte block. Write emits the fields in exactly the order Read consumes them,
 * so the byte layout on both sides stays aligned.
 */
using FengBao_StaticData;
using System.Collections.Generic;

public class GC_Role_PveHero_Msg {

    public int feedback /** int 32-bit */;

    /// <summary>
    /// 英雄列表
    /// </summary>
    public List<RoleHeroBean> roleHeroList = new List<RoleHeroBean>();

    public short optionalSize;

    public byte[] optionalData;

    public GC_Role_PveHero_Msg() {
	}

    public void Read(MsgReader reader) {
		feedback = reader.readInt();
        {
        // Each entry decodes itself from the shared reader. Decoded entries are appended after
        // anything the list already holds.
        int roleHeroListSize = reader.readInt();
        for (int i = 0; i< roleHeroListSize; ++i) {
            RoleHeroBean item = new RoleHeroBean();
            item.Read(reader);
            roleHeroList.Add(item);
        }
        }
        // A size of zero or less reads no bytes and leaves optionalData as it was.
        optionalSize = reader.readShort();
        
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}

	}

	public void Write(MsgWriter writer) {
		
		writer.writeInt((int)feedback);
        {
        int roleHeroListSize = roleHeroList.Count;
        writer.writeInt(roleHeroListSize);
        for (int i = 0; i < roleHeroListSize; ++i) {
            RoleHeroBean item = roleHeroList[i];
            item.Write(writer);
        }
        }
        // The block is sent only when its declared size matches the array. Otherwise a lone zero
        // size is written; for example, size 4 with a 3-byte array becomes 0.
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}

}
