/*
 * Serializes a long and a string, two nested objects, four count-prefixed lists and then the
 * optional byte block. warReportHeroCallList and warReportMonsterList share the WarReportMonster
 * element type and are told apart only by their position, so their order in Read and Write must
 * stay as it is. The nested objects and lists are created with the message, so Read fills them in
 * place and does not replace them.
 */
using System.Collections.Generic;

public class CG_War_Report_Msg
{
    public long ep;
    public string ss;
    public WarReportInfo warReportInfo = new WarReportInfo();
    public WarReportUser warReportUser = new WarReportUser();
    public List<WarReportHero> warReportHeroList = new List<WarReportHero>();
    public List<WarReportMonster> warReportHeroCallList = new List<WarReportMonster>();
    public List<WarReportMonster> warReportMonsterList = new List<WarReportMonster>();
    public List<WarReportSkill> warReportSkillList = new List<WarReportSkill>();
    public short optionalSize;
    public byte[] optionalData;

    public CG_War_Report_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        // The long comes first and the string second, and Write emits them in the same order.
        this.ep = reader.readLong();
        this.ss = reader.readUTF();
        // warReportInfo and warReportUser carry no count prefix. Each one's own Read fills the
        // instance that was created with the message.
        this.warReportInfo.Read(reader);
        this.warReportUser.Read(reader);
        {
            // Each list is an int count followed by that many elements. A count of 0 or less adds
            // none, and entries are appended to any already present.
            int cnt = reader.readInt();
            for (int i = 0; i < cnt; ++i)
            {
                WarReportHero obj = new WarReportHero();
                obj.Read(reader);
                this.warReportHeroList.Add(obj);
            }
        }
        {
            // The first of the two WarReportMonster blocks goes into warReportHeroCallList and the
            // second into warReportMonsterList.
            int cnt = reader.readInt();
            for (int i = 0; i < cnt; ++i)
            {
                WarReportMonster obj = new WarReportMonster();
                obj.Read(reader);
                this.warReportHeroCallList.Add(obj);
            }
        }
        {
            int cnt = reader.readInt();
            for (int i = 0; i < cnt; ++i)
            {
                WarReportMonster obj = new WarReportMonster();
                obj.Read(reader);
                this.warReportMonsterList.Add(obj);
            }
        }
        {
            // The skill list is the last block before the optional bytes.
            int cnt = reader.readInt();
            for (int i = 0; i < cnt; ++i)
            {
                WarReportSkill obj = new WarReportSkill();
                obj.Read(reader);
                this.warReportSkillList.Add(obj);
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
        writer.writeLong(this.ep);
        writer.writeUTF(this.ss);
        this.warReportInfo.Write(writer);
        this.warReportUser.Write(writer);
        {
            // The count is written before the elements so that Read's loop knows how many to
            // consume.
            int cnt = this.warReportHeroList.Count;
            writer.writeInt(cnt);
            for (int i = 0; i < cnt; ++i)
            {
                this.warReportHeroList[i].Write(writer);
            }
        }
        {
            int cnt = this.warReportHeroCallList.Count;
            writer.writeInt(cnt);
            for (int i = 0; i < cnt; ++i)
            {
                this.warReportHeroCallList[i].Write(writer);
            }
        }
        {
            int cnt = this.warReportMonsterList.Count;
            writer.writeInt(cnt);
            for (int i = 0; i < cnt; ++i)
            {
                this.warReportMonsterList[i].Write(writer);
            }
        }
        {
            int cnt = this.warReportSkillList.Count;
            writer.writeInt(cnt);
            for (int i = 0; i < cnt; ++i)
            {
                this.warReportSkillList[i].Write(writer);
            }
        }
        // As in Read, the optional block comes after every list. A size that disagrees with the
        // array writes 0 in place of the data.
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
