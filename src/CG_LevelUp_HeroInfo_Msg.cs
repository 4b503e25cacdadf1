/*
 * Serializes a long key, an int-prefixed list of LevelUpItemBean entries and the optional trailer.
 * Each entry reads and writes itself through the same reader or writer, so its bytes sit inline
 * between the count and the trailer.
 */
using UnityEngine;
using System.Collections.Generic;

public class CG_LevelUp_HeroInfo_Msg
{
	public long key;
	public List<LevelUpItemBean> levelUpItemsList = new List<LevelUpItemBean>();
	//---------可选字段----------//
	public short optionalSize; //可选字段的总长度
	public byte[] optionalData; //可选数据的字节流
	
	public CG_LevelUp_HeroInfo_Msg()
	{
		
	}
    public void Read(MsgReader reader)
    {
		key = reader.readLong();
		// The entry count is an int read before any entry; a zero or negative count reads no
		// entries.
		int levelUpItemsListLength = reader.readInt();
		for(int i=0;i<levelUpItemsListLength;i++)
		{
			// Entries are appended to the existing list, which is not cleared first, so reading
			// twice into one instance accumulates entries.
			LevelUpItemBean levelUpItemsListouter = new LevelUpItemBean();
			levelUpItemsListouter.Read(reader);
			levelUpItemsList.Add(levelUpItemsListouter);
			
		}
		optionalSize = reader.readShort();
        if(optionalSize > 0){optionalData = reader.readBytes(optionalSize);}
    }

    public void Write(MsgWriter writer)
    {
		writer.writeLong(key);
		// The count written is the list's current Count, so it matches the number of entries
		// written below.
		int levelUpItemsListLength = levelUpItemsList.Count;
		writer.writeInt(levelUpItemsListLength);
		for(int i=0;i<levelUpItemsListLength;i++)
		{
			levelUpItemsList[i].Write(writer);
		}
		if(optionalSize == 0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort(0);}else{
        writer.writeShort(optionalSize);
        writer.writeBytes(optionalData);   }
    }
}
