/// <summary>
/// Carries one club's details: feedback and id as 32-bit ints, leader name and notice strings, a
/// 16-bit rank, club name and flag strings, 16-bit member and maximum member counts, then an
/// optional byte block. Strings and numbers alternate, so Read and Write must keep exactly this
/// order to stay aligned.
/// </summary>
public class GC_Show_Club_Info_Msg {

    public int feedback /** int 32-bit */;

    public int id /** int 32-bit */;

    /// <summary>
    /// 族长名称
    /// </summary>
    public string leadName;

    /// <summary>
    /// 族长发言
    /// </summary>
    public string notice;

    /// <summary>
    /// 排名
    /// </summary>
    public short rank /** int 16-bit */;

    /// <summary>
    /// 公会名称
    /// </summary>
    public string clubName;

    /// <summary>
    /// 公会旗帜
    /// </summary>
    public string clubFlag;

    /// <summary>
    /// 会员人数
    /// </summary>
    public short memberNum /** int 16-bit */;

    /// <summary>
    /// 最大会员人数
    /// </summary>
    public short maxMemberNum /** int 16-bit */;

    public short optionalSize;

    public byte[] optionalData;

    public GC_Show_Club_Info_Msg() {

	}

    public void Read(MsgReader reader) {
		feedback = reader.readInt();
		id = reader.readInt();
		leadName = reader.readUTF();
		notice = reader.readUTF();
		// rank, memberNum and maxMemberNum are 16-bit on the wire, unlike feedback and id.
		rank = reader.readShort();
		clubName = reader.readUTF();
		clubFlag = reader.readUTF();
		memberNum = reader.readShort();
		maxMemberNum = reader.readShort();
        optionalSize = reader.readShort();
        
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}

	}

	public void Write(MsgWriter writer) {
		
		writer.writeInt((int)feedback);
		writer.writeInt((int)id);
        writer.writeUTF(leadName);
        writer.writeUTF(notice);
		// The cast keeps the 16-bit width that Read expects.
		writer.writeShort((short)rank);
        writer.writeUTF(clubName);
        writer.writeUTF(clubFlag);
		writer.writeShort((short)memberNum);
		writer.writeShort((short)maxMemberNum);
        // Optional bytes are sent only when the size matches the array.
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}

}
