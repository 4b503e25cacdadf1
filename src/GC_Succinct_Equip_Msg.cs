/*
 * Wraps a result code and a nested EquipCurSuccinct, a different type from the one in the confirm
 * and promotion results, placed between feedback and the optional trailing bytes.
 */
using UnityEngine;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_Succinct_Equip_Msg
{
    public int feedback;
    public EquipCurSuccinct equipCurSuccinct = new EquipCurSuccinct();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Succinct_Equip_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        // EquipCurSuccinct must consume exactly its own fields, or the trailing short is read from
        // the wrong offset.
        equipCurSuccinct.Read(reader);
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes( optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        // This calls into the nested object, so it must not be null when writing.
        equipCurSuccinct.Write(writer);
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
