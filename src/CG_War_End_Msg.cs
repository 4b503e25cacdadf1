/*
 * Serializes secrId and waveId as ints, then two count-prefixed lists, HerosInfo followed by
 * KillInfo, then the optional byte block. Read and Write walk the fields in the same order, and
 * each element handles its own bytes, so reordering a block in one method breaks the other.
 */
using System.Collections.Generic;

public class CG_War_End_Msg
{
    public int secrId;
    public int waveId;
    public List<HerosInfo> HerosInfo = new List<HerosInfo>();
    public List<KillInfo> KillInfo = new List<KillInfo>();
    public short optionalSize;
    public byte[] optionalData;

    public CG_War_End_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        this.secrId = reader.readInt();
        this.waveId = reader.readInt();
        {
            // A count of 0 or less leaves the list unchanged. Entries are added to whatever the
            // list already holds.
            int cnt = reader.readInt();
            for (int i = 0; i < cnt; ++i)
            {
                HerosInfo obj = new HerosInfo();
                obj.Read(reader);
                this.HerosInfo.Add(obj);
            }
        }
        {
            // This count is read only after every HerosInfo element has consumed its bytes, so the
            // two loops cannot be merged or swapped.
            int cnt = reader.readInt();
            for (int i = 0; i < cnt; ++i)
            {
                KillInfo obj = new KillInfo();
                obj.Read(reader);
                this.KillInfo.Add(obj);
            }
        }
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int)this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(this.secrId);
        writer.writeInt(this.waveId);
        {
            int cnt = this.HerosInfo.Count;
            writer.writeInt(cnt);
            for (int i = 0; i < cnt; ++i)
            {
                this.HerosInfo[i].Write(writer);
            }
        }
        {
            int cnt = this.KillInfo.Count;
            writer.writeInt(cnt);
            for (int i = 0; i < cnt; ++i)
            {
                this.KillInfo[i].Write(writer);
            }
        }
        // For example, optionalSize 5 with a 5-byte array writes 5 followed by the bytes, while
        // any mismatch writes only 0.
        if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize)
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
