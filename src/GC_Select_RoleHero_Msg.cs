/*
 * Moves a reply carrying a feedback code, a 64-bit role key, one nested hero-attribute record and
 * an optional byte block. The nested record reads and writes itself in the middle of the stream,
 * so it must stay between roleKey and the size field.
 */
using FengBao_StaticData;

public class GC_Select_RoleHero_Msg {

    public int feedback /** int 32-bit */;

    /// <summary>
    /// 角色ID
    /// </summary>
    public long roleKey /** int 64-bit */;

    /// <summary>
    /// 查看英雄属性
    /// </summary>
    public HeroAttributeBean showHeroDetailed = new HeroAttributeBean();

    public short optionalSize;

    public byte[] optionalData;

    public GC_Select_RoleHero_Msg() {

	}

    public void Read(MsgReader reader) {
		feedback = reader.readInt();
		roleKey = reader.readLong();
        showHeroDetailed.Read(reader);
        optionalSize = reader.readShort();
        
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}

	}

	public void Write(MsgWriter writer) {
		
		writer.writeInt((int)feedback);
		writer.writeLong((long)roleKey);
        showHeroDetailed.Write(writer);
        // Absent or mismatched optional data is written as a bare 0 size.
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}

}
