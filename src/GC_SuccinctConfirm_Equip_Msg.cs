/*
 * Wraps a result code and a nested EquipFinishSuccinct, which reads and writes its own fields
 * between feedback and the optional trailing bytes.
 */
using UnityEngine;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_SuccinctConfirm_Equip_Msg
{
    public int feedback;
    /// <summary>
    /// Built with the message so that Read can fill it in place, and GC_SuccinctPromotion_Equip_Msg
    /// uses the same type and layout.
    /// </summary>
    public EquipFinishSuccinct equipFinishSuccinct = new EquipFinishSuccinct();
    public short optionalSize;
    public byte[] optionalData;

    public GC_SuccinctConfirm_Equip_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        equipFinishSuccinct.Read(reader);
        // The trailing length is read only after EquipFinishSuccinct has consumed its fields.
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes( optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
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
