/// <summary>
/// One helper record: uid as a long, name through readUTF/writeUTF, vipLvl and outPut as ints, then
/// the optional byte trailer, in the same order for Read and Write.
/// </summary>
public class HelperData
{
	public long uid;	//角色ID
	
	public string name;	//角色名字
	
	public int vipLvl;	//vip等级
	
	public int outPut;	//总输出
	
	
	public short optionalSize;
	public byte[] optionalData;
	
	public HelperData()
	{}
	
	public void Read(MsgReader reader)
	{
		uid = reader.readLong();
		// The string is read between the long and the ints, so Write must call writeUTF at the
		// same point.
		name = reader.readUTF();
		vipLvl = reader.readInt();
		outPut = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeLong(uid);
		writer.writeUTF(name);
		writer.writeInt(vipLvl);
		writer.writeInt(outPut);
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
