/*
 * Decodes and encodes a battle message with a fixed layout. It holds three ints, then two groups
 * of a name string, a level int and an image int, then two nested Pet objects, three
 * count-prefixed lists and an optional byte tail. Write mirrors Read field for field. The layout
 * carries no tags or offsets, so moving, adding or removing a field must be done identically in
 * both methods.
 */
using UnityEngine;
using System.Collections.Generic;
using StaticDataManager;

public class GC_PVP_Battle_Msg {
    public int feedback;
    public int iswin;
    public int exp;
    public string myName;
    public int myLv;
    public int myImage;
    public string enemyName;
    public int enemyLv;
    public int enemyImage;
    /// <summary>
    /// Both Pet fields are created at construction because Read and Write call into them directly
    /// and never assign or null-check them.
    /// </summary>
    public Pet myGodBeast = new Pet();
    public Pet enemyGodBeast = new Pet();
    /// <summary>
    /// These three lists are filled by Read through appends and are never cleared here. A fresh
    /// instance therefore holds exactly one message's heroes and battle entries.
    /// </summary>
    public List<HeroBean>myHeroList = new List<HeroBean>();
    public List<HeroBean>enemyHeroList = new List<HeroBean>();
    public List<PVPBattleInfo>battleInfoList = new List<PVPBattleInfo>();
    public short optionalSize;
    public byte[] optionalData;
    public GC_PVP_Battle_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        iswin = reader.readInt();
        exp = reader.readInt();
        // Names go through readUTF and writeUTF, so their framing is whatever MsgReader and
        // MsgWriter define for strings.
        myName = reader.readUTF();
        myLv = reader.readInt();
        myImage = reader.readInt();
        enemyName = reader.readUTF();
        enemyLv = reader.readInt();
        enemyImage = reader.readInt();
        myGodBeast.Read(reader);
        enemyGodBeast.Read(reader);
        // Each list has its own int count and is read to completion before the next count. If
        // myHeroList has 2, the enemyHeroList count sits right after two encoded HeroBean records.
        int myHeroListCount = reader.readInt();
        for (int x = 0; x < myHeroListCount; ++x) {
            HeroBean myHeroListTmp = new HeroBean();
            myHeroListTmp.Read(reader);
            myHeroList.Add(myHeroListTmp);
        }
        int enemyHeroListCount = reader.readInt();
        for (int x = 0; x < enemyHeroListCount; ++x) {
            HeroBean enemyHeroListTmp = new HeroBean();
            enemyHeroListTmp.Read(reader);
            enemyHeroList.Add(enemyHeroListTmp);
        }
        // battleInfoList comes last among the lists, so the optional tail length is read only
        // after every PVPBattleInfo has consumed its bytes.
        int battleInfoListCount = reader.readInt();
        for (int x = 0; x < battleInfoListCount; ++x) {
            PVPBattleInfo battleInfoListTmp = new PVPBattleInfo();
            battleInfoListTmp.Read(reader);
            battleInfoList.Add(battleInfoListTmp);
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        writer.writeInt(iswin);
        writer.writeInt(exp);
        writer.writeUTF(myName);
        writer.writeInt(myLv);
        writer.writeInt(myImage);
        writer.writeUTF(enemyName);
        writer.writeInt(enemyLv);
        writer.writeInt(enemyImage);
        // The Pet objects are written before any list, matching the order in which Read consumes
        // them.
        myGodBeast.Write(writer);
        enemyGodBeast.Write(writer);
        // Counts are taken from the lists' current sizes. An empty list writes 0 and nothing else,
        // and Read restores it as empty.
        int myHeroListCount = myHeroList.Count;
        writer.writeInt(myHeroListCount);
        for (int x = 0; x < myHeroListCount; ++x) {
            myHeroList[x].Write(writer);
        }
        int enemyHeroListCount = enemyHeroList.Count;
        writer.writeInt(enemyHeroListCount);
        for (int x = 0; x < enemyHeroListCount; ++x) {
            enemyHeroList[x].Write(writer);
        }
        int battleInfoListCount = battleInfoList.Count;
        writer.writeInt(battleInfoListCount);
        for (int x = 0; x < battleInfoListCount; ++x) {
            battleInfoList[x].Write(writer);
        }
        // After the three lists, a mismatched optionalSize and optionalData pair still yields a 0
        // length, so the reader always finds a tail length.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
