/*
 * Serializes one castle entry: castleId, a run of single-byte fields mixed with int fields, then
 * three count-prefixed lists (PvE positions, PvP positions, PvP ranks) and the optional byte
 * block. The two HeroXYInfo lists share an element type and are told apart only by order, so Read
 * and Write must keep the PvE list first. All three lists are created with the object and filled
 * in place by Read.
 */
using System.Collections.Generic;

public class ClubCastleInfo
{
    public int castleId;
    public byte isHelp;
    public byte challenge;
    public byte isFinishPve;
    public byte isCompletePve;
    public int waveId;
    public byte isFinishPvp;
    public byte isCompletePvP;
    public int bossId;
    public List<HeroXYInfo> heroXYInfoPveList = new List<HeroXYInfo>();
    public List<HeroXYInfo> heroXYInfoPvpList = new List<HeroXYInfo>();
    public List<ClubBattlePvpRankInfo> clubBattleRPvpRankInfoList = new List<ClubBattlePvpRankInfo>();
    public short optionalSize;
    public byte[] optionalData;

    public ClubCastleInfo()
    {
    }

    public void Read(MsgReader reader)
    {
        this.castleId = reader.readInt();
        // These fields are single bytes, not ints, so widening one in Write without changing Read
        // shifts every field after it.
        this.isHelp = reader.readByte();
        this.challenge = reader.readByte();
        this.isFinishPve = reader.readByte();
        this.isCompletePve = reader.readByte();
        this.waveId = reader.readInt();
        this.isFinishPvp = reader.readByte();
        this.isCompletePvP = reader.readByte();
        this.bossId = reader.readInt();
        {
            // The first HeroXYInfo block fills heroXYInfoPveList. A count of 0 or less adds
            // nothing, and entries append to existing ones.
            int cnt = reader.readInt();
            for (int i = 0; i < cnt; ++i)
            {
                HeroXYInfo obj = new HeroXYInfo();
                obj.Read(reader);
                this.heroXYInfoPveList.Add(obj);
            }
        }
        {
            // The second HeroXYInfo block fills heroXYInfoPvpList.
            int cnt = reader.readInt();
            for (int i = 0; i < cnt; ++i)
            {
                HeroXYInfo obj = new HeroXYInfo();
                obj.Read(reader);
                this.heroXYInfoPvpList.Add(obj);
            }
        }
        {
            // Each rank entry is read by ClubBattlePvpRankInfo.Read, which consumes that entry's
            // own optional block as well.
            int cnt = reader.readInt();
            for (int i = 0; i < cnt; ++i)
            {
                ClubBattlePvpRankInfo obj = new ClubBattlePvpRankInfo();
                obj.Read(reader);
                this.clubBattleRPvpRankInfoList.Add(obj);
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
        writer.writeInt(this.castleId);
        // The byte fields are written in the same positions Read expects: four bytes, an int, two
        // bytes, then an int.
        writer.writeByte(this.isHelp);
        writer.writeByte(this.challenge);
        writer.writeByte(this.isFinishPve);
        writer.writeByte(this.isCompletePve);
        writer.writeInt(this.waveId);
        writer.writeByte(this.isFinishPvp);
        writer.writeByte(this.isCompletePvP);
        writer.writeInt(this.bossId);
        {
            int cnt = this.heroXYInfoPveList.Count;
            writer.writeInt(cnt);
            for (int i = 0; i < cnt; ++i)
            {
                this.heroXYInfoPveList[i].Write(writer);
            }
        }
        {
            int cnt = this.heroXYInfoPvpList.Count;
            writer.writeInt(cnt);
            for (int i = 0; i < cnt; ++i)
            {
                this.heroXYInfoPvpList[i].Write(writer);
            }
        }
        {
            int cnt = this.clubBattleRPvpRankInfoList.Count;
            writer.writeInt(cnt);
            for (int i = 0; i < cnt; ++i)
            {
                this.clubBattleRPvpRankInfoList[i].Write(writer);
            }
        }
        // The optional block goes out only when optionalSize is nonzero and equals the array
        // length, for example 2 with a 2-byte array. Otherwise a single 0 is written.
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
