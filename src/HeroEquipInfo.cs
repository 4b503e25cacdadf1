/// <summary>
/// One equipment entry of four ints, templateId, type, lv and traitLv, plus the optional byte
/// trailer. HeroHelpInfo reads and writes a list of these.
/// </summary>
public class HeroEquipInfo
{
	public int templateId;	//装备所配置ID
	
	public int type;	//装备类型	0:未装备 1:武器 2:衣服 3:坐骑
	
	public int lv;	//等级
	
	public int traitLv;	//装备等阶
	
	
	public short optionalSize;
	public byte[] optionalData;
	
	public HeroEquipInfo()
	{}
	
	/// <summary>
	/// The four ints are read in declaration order, then the trailer length; Write must keep the
	/// same order.
	/// </summary>
	public void Read(MsgReader reader)
	{
		templateId = reader.readInt();
		type = reader.readInt();
		lv = reader.readInt();
		traitLv = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(templateId);
		writer.writeInt(type);
		writer.writeInt(lv);
		writer.writeInt(traitLv);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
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
