/*
 * Defines wire records that read and write themselves through MsgReader and MsgWriter. Each Read
 * pulls fields in a fixed order, and the matching Write emits them in that same order, so the two
 * must change together. Each record with a Read and Write here ends with a short length followed
 * by that many optional bytes, and lists go out as an int count followed by the items. Nested
 * records are read and written inline within the parent's stream.
 */
using System.Collections.Generic;
using UnityEngine;
using FengBao_StaticData;

/// <summary>
/// Per-monster battle report entry: an int id, four shorts, a nested actor record, then the
/// optional tail.
/// </summary>
public class WarReportMonster
{
  public int monsterId;  //monster对象的id（静态表monster的id，非monster对象的唯一标识）这里是怪物的ID
  public short monsterCount;  //monster数量
  public short ta;  //被测试攻击个数
  public short tl;  //被测试连击个数
  public short ts;  //被测试连击数
  /// <summary>
  /// Created along with the object, so Read fills it in place and Write does not meet null unless
  /// the field is replaced.
  /// </summary>
  public WarReportActor reportActor = new WarReportActor();
  /// <summary>
  /// Size 0 with null data means there are no extra bytes. Read leaves both fields untouched when
  /// the stream's size is 0 or negative.
  /// </summary>
  public short optionalSize = 0;
  public byte[] optionalData = null;

  public WarReportMonster(){}

  /// <summary>
  /// Field order here is the wire layout. For example, if the size short reads 5, five bytes follow
  /// and go into optionalData. If it reads 0, optionalData keeps its prior value, which is null on
  /// a new object.
  /// </summary>
  public void Read(MsgReader reader)
  {
    monsterId = reader.readInt();
    monsterCount = reader.readShort();
    ta = reader.readShort();
    tl = reader.readShort();
    ts = reader.readShort();
    reportActor.Read(reader);
    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer)
  {
    writer.writeInt(monsterId);
    writer.writeShort(monsterCount);
    writer.writeShort(ta);
    writer.writeShort(tl);
    writer.writeShort(ts);
    reportActor.Write(writer);
    // The tail is written only when the size and the array agree. For example, size 4 with a
    // 3-byte array writes size 0 and drops the bytes, so reading this output back gives no
    // optional data.
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Per-skill report: id, cast count, two nested record lists, then the optional tail.
/// </summary>
public class WarReportSkill
{
  public int skillId;  //技能skillId
  public short castCount;  //技能发动次数
  public List<WarReportSkillEffect> reportSkillEffectList = new List<WarReportSkillEffect>();  //技能和技能效果对应的统计信息
  public List<WarReportBuff> reportBuffList = new List<WarReportBuff>();  //技能和技能效果对应的统计信息
  public short optionalSize = 0;
  public byte[] optionalData = null;

  public WarReportSkill(){}

  public void Read(MsgReader reader)
  {
    skillId = reader.readInt();
    castCount = reader.readShort();
    // Each list is an int count followed by that many records, and a count of 0 or less reads
    // nothing. Read appends to the existing lists, so calling it again on the same object adds to
    // what is already there.
    int reportSkillEffectListCount = reader.readInt();
    for (int i = 0; i < reportSkillEffectListCount; i++) {
      WarReportSkillEffect temp = new WarReportSkillEffect();
      temp.Read(reader);
      reportSkillEffectList.Add(temp);
    }
    int reportBuffListCount = reader.readInt();
    for (int i = 0; i < reportBuffListCount; i++) {
      WarReportBuff temp = new WarReportBuff();
      temp.Read(reader);
      reportBuffList.Add(temp);
    }
    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer)
  {
    writer.writeInt(skillId);
    writer.writeShort(castCount);
    // The count is taken from the list at write time, so it matches the number of records written
    // after it.
    int reportSkillEffectListCount = reportSkillEffectList.Count;      
    writer.writeInt(reportSkillEffectListCount);
    for (int i = 0; i < reportSkillEffectListCount; i++) {
      reportSkillEffectList[i].Write(writer);
    }
    int reportBuffListCount = reportBuffList.Count;      
    writer.writeInt(reportBuffListCount);
    for (int i = 0; i < reportBuffListCount; i++) {
      reportBuffList[i].Write(writer);
    }
    // Same tail rule as the other records: a size that does not match the array length writes 0
    // and no bytes.
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Per-effect report: int id, four short counters, an int total, then the tail.
/// </summary>
public class WarReportSkillEffect
{
  public int skillEffectId;  //技能效果skillEffectId
  public short type;  //效果类型ID become_type
  public short effectCount;  //技能效果发动次数
  public short hitCount;  //技能命中次数
  public short hitCritCount;  //技能暴击次数
  public int totalValue;
  public short optionalSize = 0;
  public byte[] optionalData = null;

  public WarReportSkillEffect(){}

  public void Read(MsgReader reader)
  {
    skillEffectId = reader.readInt();
    type = reader.readShort();
    effectCount = reader.readShort();
    hitCount = reader.readShort();
    hitCritCount = reader.readShort();
    // totalValue is read and written as an int, wider than the short counters before it; both
    // sides must use the same width.
    totalValue = reader.readInt();
    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer)
  {
    writer.writeInt(skillEffectId);
    writer.writeShort(type);
    writer.writeShort(effectCount);
    writer.writeShort(hitCount);
    writer.writeShort(hitCritCount);
    writer.writeInt(totalValue);
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Four short fields then the optional tail, read and written in declaration order.
/// </summary>
public class WarReportUser
{
  public short dt;  //被闪避
  public short ds;  //闪避且破除技能
  public short ct;  //连击类型
  public short cs;  //破除连击技能
  public short optionalSize = 0;
  public byte[] optionalData = null;

  public WarReportUser(){}

  public void Read(MsgReader reader)
  {
    dt = reader.readShort();
    ds = reader.readShort();
    ct = reader.readShort();
    cs = reader.readShort();
    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer)
  {
    writer.writeShort(dt);
    writer.writeShort(ds);
    writer.writeShort(ct);
    writer.writeShort(cs);
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Six ints then the optional tail, in declaration order on both Read and Write.
/// </summary>
public class WarhighestBean
{
  public int levelId;  //levelId
  public int levelScore;  //levelScore
  public int gameMode;  //对应的副本编号
  public int heroId;  //英雄ID
  public int bossId;  //怪物ID
  public int isOpen;  //统计回合
  public short optionalSize = 0;
  public byte[] optionalData = null;

  public WarhighestBean(){}

  public void Read(MsgReader reader)
  {
    levelId = reader.readInt();
    levelScore = reader.readInt();
    gameMode = reader.readInt();
    heroId = reader.readInt();
    bossId = reader.readInt();
    isOpen = reader.readInt();
    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer)
  {
    writer.writeInt(levelId);
    writer.writeInt(levelScore);
    writer.writeInt(gameMode);
    writer.writeInt(heroId);
    writer.writeInt(bossId);
    writer.writeInt(isOpen);
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Rank row: a long key, then ints with two UTF strings among them, then the tail.
/// </summary>
public class WarhighestRankBean
{
  public long roleKey;  //roleKey
  public int rank;  //排名
  public string roleName;  //角色名
  public int roleLevel;  //角色等级
  public int roleVip;  //角色VIP
  public int image;  //形象ID
  public int score;  //分数
  public string clubFlag;  //公会标志
  public short optionalSize = 0;
  public byte[] optionalData = null;

  public WarhighestRankBean(){}

  /// <summary>
  /// roleName is read right after rank, and clubFlag right after score, matching the declaration
  /// order; moving a field means changing Read and Write together.
  /// </summary>
  public void Read(MsgReader reader)
  {
    roleKey = reader.readLong();
    rank = reader.readInt();
    roleName = reader.readUTF();
    roleLevel = reader.readInt();
    roleVip = reader.readInt();
    image = reader.readInt();
    score = reader.readInt();
    clubFlag = reader.readUTF();
    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer)
  {
    writer.writeLong(roleKey);
    writer.writeInt(rank);
    writer.writeUTF(roleName);
    writer.writeInt(roleLevel);
    writer.writeInt(roleVip);
    writer.writeInt(image);
    writer.writeInt(score);
    writer.writeUTF(clubFlag);
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Wave record whose mapId is a string among int fields, read and written with the UTF calls.
/// </summary>
public class WarhighestWaveBean
{
  public int waveId;  //waveId
  public int waveIndex;  //waveIndex (1 2 3 ...)
  public int gameMode;  //对应的副本编号
  public string mapId;  //波次编号
  public int score;  //分数
  public string bestRoleName;  //bestRoleName
  public int bestScore;  //最高分
  public int isOpen;  //是否最高波次(1表示功能开启:最高纪录只有开启时的玩家才能记录)
  public short optionalSize = 0;
  public byte[] optionalData = null;

  public WarhighestWaveBean(){}

  public void Read(MsgReader reader)
  {
    waveId = reader.readInt();
    waveIndex = reader.readInt();
    gameMode = reader.readInt();
    // The string is read in its declared place between gameMode and score; Write mirrors this.
    mapId = reader.readUTF();
    score = reader.readInt();
    bestRoleName = reader.readUTF();
    bestScore = reader.readInt();
    isOpen = reader.readInt();
    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer)
  {
    writer.writeInt(waveId);
    writer.writeInt(waveIndex);
    writer.writeInt(gameMode);
    writer.writeUTF(mapId);
    writer.writeInt(score);
    writer.writeUTF(bestRoleName);
    writer.writeInt(bestScore);
    writer.writeInt(isOpen);
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Five ints then the optional tail.
/// </summary>
public class WaveInfo
{
  public int waveId;  //主线副本章节id
  public int num;  //可挑战次数
  public int resetTimes;  //已重置次数
  public int star;  //获取星星数量
  public int isPvp;  //是否解锁扫荡
  public short optionalSize = 0;
  public byte[] optionalData = null;

  public WaveInfo(){}

  public void Read(MsgReader reader)
  {
    waveId = reader.readInt();
    num = reader.readInt();
    resetTimes = reader.readInt();
    star = reader.readInt();
    isPvp = reader.readInt();
    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer)
  {
    writer.writeInt(waveId);
    writer.writeInt(num);
    writer.writeInt(resetTimes);
    writer.writeInt(star);
    writer.writeInt(isPvp);
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// World message record: ints, a long, two UTF strings, a long giftKey, then the tail.
/// </summary>
public class WorldOut
{
  public int msgtype;  //消息类型
  public long uid;  //用户uid
  public int image;  //用户形象
  public int vip;  //vip等级
  public string name;  //用户名
  public string content;  //消息内容
  public long giftKey;  //红包标识
  public short optionalSize = 0;
  public byte[] optionalData = null;

  public WorldOut(){}

  public void Read(MsgReader reader)
  {
    msgtype = reader.readInt();
    uid = reader.readLong();
    image = reader.readInt();
    vip = reader.readInt();
    name = reader.readUTF();
    content = reader.readUTF();
    giftKey = reader.readLong();
    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer)
  {
    writer.writeInt(msgtype);
    writer.writeLong(uid);
    writer.writeInt(image);
    writer.writeInt(vip);
    writer.writeUTF(name);
    writer.writeUTF(content);
    writer.writeLong(giftKey);
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Mail record with two string lists and a reward record list.
/// </summary>
public class Email
{
  public long key;  //邮件key
  public string title;  //邮件标题
  public List<string> titleParamList = new List<string>();
  public string content;  //邮件内容
  public List<string> contentParamList = new List<string>();
  public List<RewardData> rewardDataList = new List<RewardData>();
  public long createtime;  //邮件创建时间
  public int status;  //邮件是否阅读, 0未读, 1已读
  public int statusType;  //邮件类型
  public long battleinfoid;  //战斗信息id
  public short optionalSize = 0;
  public byte[] optionalData = null;

  public Email(){}

  public void Read(MsgReader reader)
  {
    key = reader.readLong();
    title = reader.readUTF();
    // Each string list is an int count followed by that many UTF strings; a count of 0 leaves the
    // list as it is.
    int titleParamListCount = reader.readInt();
    for (int i = 0; i < titleParamListCount; i++) {
      titleParamList.Add(reader.readUTF());
    }
    content = reader.readUTF();
    int contentParamListCount = reader.readInt();
    for (int i = 0; i < contentParamListCount; i++) {
      contentParamList.Add(reader.readUTF());
    }
    createtime = reader.readLong();
    status = reader.readInt();
    statusType = reader.readInt();
    battleinfoid = reader.readLong();
    // Rewards sit on the wire after battleinfoid, not where rewardDataList is declared; Write puts
    // them in the same place so a round trip stays aligned.
    int rewardDataListCount = reader.readInt();
    for (int i = 0; i < rewardDataListCount; i++) {
      RewardData temp = new RewardData();
      temp.Read(reader);
      rewardDataList.Add(temp);
    }
    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer)
  {
    writer.writeLong(key);
    writer.writeUTF(title);
    int titleParamListCount = titleParamList.Count;      
    writer.writeInt(titleParamListCount);
    for (int i = 0; i < titleParamListCount; i++) {
      writer.writeUTF(titleParamList[i]);
    }
    writer.writeUTF(content);
    int contentParamListCount = contentParamList.Count;      
    writer.writeInt(contentParamListCount);
    for (int i = 0; i < contentParamListCount; i++) {
      writer.writeUTF(contentParamList[i]);
    }
    writer.writeLong(createtime);
    writer.writeInt(status);
    writer.writeInt(statusType);
    writer.writeLong(battleinfoid);
    // The count comes from the list itself, so an empty list writes 0 and no records.
    int rewardDataListCount = rewardDataList.Count;      
    writer.writeInt(rewardDataListCount);
    for (int i = 0; i < rewardDataListCount; i++) {
      rewardDataList[i].Write(writer);
    }
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Adds an insprieCount field to ClubHeroHelpInfoBase; this class declares no Read or Write of its
/// own.
/// </summary>
public class ClubHeroHelpInfo : ClubHeroHelpInfoBase
{
  public int insprieCount;  //可鼓舞的次数

  public ClubHeroHelpInfo(){}
}

/// <summary>
/// Adds an ActivityItemBean field to RewardDataBase. Email calls Read and Write on RewardData
/// items, but this class declares neither itself.
/// </summary>
public class RewardData : RewardDataBase
{
  public ActivityItemBean data;  //道具模板数据

  public RewardData(){}
}
