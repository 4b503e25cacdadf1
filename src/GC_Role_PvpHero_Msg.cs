/*
 * Reads and writes a reply made of a 32-bit feedback code, a count-prefixed list of hero entries,
 * then a 16-bit size and that many optional bytes, in one fixed order shared by both methods.
 */
using FengBao_StaticData;
using System.Collections.Generic;

public class GC_Role_PvpHero_Msg {

    public int feedback /** int 32-bit */;

    /// <summary>
    /// 英雄列表
    /// </summary>
    public List<RoleHeroBean> roleHeroList = new List<RoleHeroBean>();

    public short optionalSize;

    public byte[] optionalData;

    public GC_Role_PvpHero_Msg() {

	}

    public void Read(MsgReader reader) {
		feedback = reader.readInt();
        {
        // The count comes first, then that many entries, each reading its own fields from the
        // reader. A count of zero adds nothing to the list.
        int roleHeroListSize = reader.readInt();
        for (int i = 0; i< roleHeroListSize; ++i) {
            RoleHeroBean item = new RoleHeroBean();
            item.Read(reader);
            roleHeroList.Add(item);
        }
        }
        optionalSize = reader.readShort();
		// Only a positive size pulls bytes from the stream.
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
        // A zero size, a missing array or a length mismatch all fall back to writing just a 0
        // size, so the receiver reads no block.
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}

}
