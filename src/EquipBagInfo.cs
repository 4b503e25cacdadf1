/*
 * Holds one equipment item, its key, config id, level, the key of the hero it belongs to and its
 * price, passed by Read and Write in a fixed order of two long calls and three int calls followed
 * by the optional byte block.
 */
using UnityEngine;


//装备库信息

public class EquipBagInfo
{
    //装备ID
    public long key;
    //装备配置ID
    public int equipId;
    //当前等级
    public int lv;
    //骑乘英雄Key(占领星球英雄(针对矿装备))
    public long heroKey;
    //价值
    public int price;
    public short optionalSize;
    public byte[] optionalData;

    public EquipBagInfo()
    {

    }

    public void Read(MsgReader reader)
    {
        key = reader.readLong();
        equipId = reader.readInt();
        lv = reader.readInt();
        heroKey = reader.readLong();
        price = reader.readInt();
        optionalSize = reader.readShort();
        // A size of zero or below skips the byte read and keeps the existing array, null for a new
        // object.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
        
    }

    public void Write (MsgWriter writer)
    {
        writer.writeLong(key);
        writer.writeInt(equipId);
        writer.writeInt(lv);
        writer.writeLong(heroKey);
        writer.writeInt(price);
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
