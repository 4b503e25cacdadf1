/*
 * Reads and writes a role summary that nests other messages: scalar fields and two UTF strings,
 * then a counted list of ArenaHeroInfo, then a Pet, then the optional trailer. Each nested type
 * reads and writes its own bytes in place, so the whole layout depends on theirs as well.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoleInfo
{
    public long rolekey;
    public int type;
    public int headpic;
    public int lv;
    public string nickname;
    public long battlevalue;
    public string clubFlag;
    public List<ArenaHeroInfo> heroList = new List<ArenaHeroInfo>();
    /// <summary>
    /// pet is created up front so Read can fill it and Write can call it without a null check;
    /// assigning null here would make both throw.
    /// </summary>
    public Pet pet = new Pet();

    public short optionalSize;
    public byte[] optionalData;

    public RoleInfo() { }

    public void Read (MsgReader reader)
    {
        rolekey = reader.readLong ();
        type = reader.readInt ();
        headpic = reader.readInt ();
        lv = reader.readInt ();
        nickname = reader.readUTF ();
        battlevalue = reader.readLong ();
        clubFlag = reader.readUTF ();
        // Heroes are appended to heroList without clearing it, so reading twice into one instance
        // keeps the first set.
        int listSize = reader.readInt ();
        for (int i = 0; i < listSize; i++) {
            ArenaHeroInfo temp = new ArenaHeroInfo ();
            temp.Read (reader);
            heroList.Add (temp);
        }
        pet.Read (reader);
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeLong (rolekey);
        writer.writeInt (type);
        writer.writeInt (headpic);
        writer.writeInt (lv);
        writer.writeUTF (nickname);
        writer.writeLong (battlevalue);
        writer.writeUTF (clubFlag);
        int listSize = heroList.Count;
        writer.writeInt (listSize);
        for (int i = 0; i < listSize; i++) {
            heroList [i].Write (writer);
        }
        pet.Write (writer);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
