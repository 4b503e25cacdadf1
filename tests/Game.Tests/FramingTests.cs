/*
 * Checks the hero record's wire form: a filled HeroAttributeBean is written through MsgWriter, its
 * raw bytes are checked at the start and at the string's offset, and the same bytes are read into
 * a fresh bean.
 */
using Xunit;

public class FramingTests
{
    /// <summary>
    /// A hero record as the server sends it: written with MsgWriter, read back with MsgReader,
    /// numbers big-endian and the string after its byte length.
    /// </summary>
    [Fact]
    public void HeroRecordReadsBackFieldForField()
    {
        HeroAttributeBean sent = new HeroAttributeBean();
        sent.key = 0x0102030405060708L;
        sent.heroId = 1001;
        sent.attack = 345;
        sent.realAvoid = -7;
        sent.finishFateIds = "甲,2";
        HeroSkill skill = new HeroSkill();
        skill.skillId = 77;
        skill.lv = 3;
        sent.heroSkillList.Add(skill);
        sent.optionalSize = 2;
        sent.optionalData = new byte[] { 9, 8 };

        MsgWriter writer = new MsgWriter();
        sent.Write(writer);
        byte[] bytes = writer.ms.ToArray();

        // The first eight bytes are the key, most significant first; the next four are heroId
        // 1001, which is 0x000003E9.
        Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 0, 0, 3, 0xE9 }, bytes[0..12]);
        int fate = 8 + 4 * 3 + 8 + 4 * 15;
        // The prefix 5 counts bytes, not chars: 甲 takes three UTF-8 bytes, and the comma and the
        // digit take one each.
        Assert.Equal(new byte[] { 0, 0, 0, 5, 0xE7, 0x94, 0xB2, (byte)',', (byte)'2' }, bytes[fate..(fate + 9)]);

        HeroAttributeBean read = new HeroAttributeBean();
        read.Read(new MsgReader(bytes));
        Assert.Equal(sent.key, read.key);
        Assert.Equal(1001, (int)read.heroId);
        Assert.Equal(345, (int)read.attack);
        Assert.Equal(-7, (int)read.realAvoid);
        Assert.Equal("甲,2", read.finishFateIds);
        Assert.Equal(77, read.heroSkillList[0].skillId);
        Assert.Equal(3, read.heroSkillList[0].lv);
        Assert.Equal(new byte[] { 9, 8 }, read.optionalData);
    }
}
