/*
 * Moves feedback, then two counted lists, EquipFinishSuccinct entries and then EquipCurSuccinct
 * entries, then the optional block. Each list is an int count followed by entries that read and
 * write themselves, so the two lists must stay in this order: the reader only learns where the
 * second list starts after consuming every entry of the first.
 */
using System.Collections.Generic;

public class GC_Equip_SuccinctInfo_Msg{
	public int feedback;
	public List<EquipFinishSuccinct> equipFinishSuccinctList;
	public List<EquipCurSuccinct> equipCurSuccinctList;
	public short optionalSize;
	public byte[] optionalData;
	/// <summary>
	/// Both lists exist from construction so Write can read their counts; Read adds to them rather
	/// than replacing them.
	/// </summary>
	public GC_Equip_SuccinctInfo_Msg(){
		equipFinishSuccinctList = new List<EquipFinishSuccinct>();
		equipCurSuccinctList = new List<EquipCurSuccinct>();
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// The first count, e.g. 2, means two EquipFinishSuccinct reads before the next count is
		// read.
		int _equipFinishSuccinctList_Count = reader.readInt();
		for(int i = 0; i < _equipFinishSuccinctList_Count; i++)
		{
			EquipFinishSuccinct _equipFinishSuccinctList = new EquipFinishSuccinct();
			_equipFinishSuccinctList.Read(reader);
			equipFinishSuccinctList.Add(_equipFinishSuccinctList);
		}
		// This count is only meaningful once every entry of the first list has been consumed.
		int _equipCurSuccinctList_Count = reader.readInt();
		for(int i = 0; i < _equipCurSuccinctList_Count; i++)
		{
			EquipCurSuccinct _equipCurSuccinctList = new EquipCurSuccinct();
			_equipCurSuccinctList.Read(reader);
			equipCurSuccinctList.Add(_equipCurSuccinctList);
		}
		optionalSize = reader.readShort();
		if(optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		// Each count is taken once and written before its entries, so the count always matches the
		// entries written after it.
		int equipFinishSuccinctListCount = this.equipFinishSuccinctList.Count;
		writer.writeInt(equipFinishSuccinctListCount);
		for(int i = 0; i < equipFinishSuccinctListCount; i++)
		{
			equipFinishSuccinctList[i].Write(writer);
		}
		int equipCurSuccinctListCount = this.equipCurSuccinctList.Count;
		writer.writeInt(equipCurSuccinctListCount);
		for(int i = 0; i < equipCurSuccinctListCount; i++)
		{
			equipCurSuccinctList[i].Write(writer);
		}
		// As in the other messages, a bad size or array sends length 0 and no bytes.
		if(this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(this.optionalSize);
			writer.writeBytes(this.optionalData);
		}
	}
}
