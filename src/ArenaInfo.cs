/*
 * Moves one arena entry to and from a message stream. The scalar and string fields come first,
 * then the nested Pet record, then a counted list of ArenaHeroInfo, then the short-length trailer.
 * Nested records read and write themselves through the same reader or writer, so the stream
 * position passes straight through them. Read and Write must keep identical order.
 */
using System;
using System.Collections.Generic;


public class ArenaInfo
{

    public long roleKey;
    public String name;
    public int image;
    public int lv;
    public int vipLevel;
    public long fightPower;
    public int rank;
    public String clubName;
    public String clubFlag;
    /// <summary>
    /// Created up front, so Read and Write can call into it without a null check.
    /// </summary>
    public Pet godBeast = new Pet();
    public List<ArenaHeroInfo> arenaHeroList = new List<ArenaHeroInfo>();
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        roleKey = reader.readLong();
        name = reader.readUTF();
        image = reader.readInt();
        lv = reader.readInt();
        vipLevel = reader.readInt();
        fightPower = reader.readLong();
        rank = reader.readInt();
        clubName = reader.readUTF();
        clubFlag = reader.readUTF();
        godBeast.Read(reader);
        // The list is sent as an int count followed by that many hero records; a count of zero or
        // less reads none. Entries are appended to any already present.
        int arenaHeroListSize = reader.readInt();
        for (int i = 0; i < arenaHeroListSize; i++)
        {
            ArenaHeroInfo _arenaHeroList = new ArenaHeroInfo();
            _arenaHeroList.Read(reader);
            arenaHeroList.Add(_arenaHeroList);
        }
        
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(roleKey);
        writer.writeUTF(name);
        writer.writeInt(image);
        writer.writeInt(lv);
        writer.writeInt(vipLevel);
        writer.writeLong(fightPower);
        writer.writeInt(rank);
        writer.writeUTF(clubName);
        writer.writeUTF(clubFlag);
        // The pet is written between clubFlag and the hero list to match the point where Read
        // consumes it.
        godBeast.Write(writer);
        int arenaHeroListSize = (int)arenaHeroList.Count;
        writer.writeInt(arenaHeroListSize);
        for (int i = 0; i < arenaHeroListSize; i++)
        {
            arenaHeroList[i].Write(writer);
        }
        
        // A trailer whose stated length disagrees with its array is not sent; a 0 length goes out
        // instead.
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
