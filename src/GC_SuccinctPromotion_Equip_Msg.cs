/*
 * Carries a result code and one EquipFinishSuccinct, encoded in the same order as
 * GC_SuccinctConfirm_Equip_Msg: feedback, the nested fields, then a short length and optional
 * bytes.
 */
using UnityEngine;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_SuccinctPromotion_Equip_Msg
{
    public int feedback;
    public EquipFinishSuccinct equipFinishSuccinct = new EquipFinishSuccinct();
    public short optionalSize;
    public byte[] optionalData;

    public GC_SuccinctPromotion_Equip_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        // The nested object decodes in place, so equipFinishSuccinct keeps the same instance after
        // Read.
        equipFinishSuccinct.Read(reader);
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes( optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        // Write needs equipFinishSuccinct to be non-null, and nothing here reassigns it.
        equipFinishSuccinct.Write(writer);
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
