/*
 * Holds a hero's full attribute set for the stream. Read and Write handle key and fightPower as
 * longs, the stats as SafeInt through readSafeInt/writeSafeInt, finishFateIds as a string, then a
 * count-prefixed HeroSkill list and the optional trailer. Mixing SafeInt and long reads means each
 * field's method is part of the layout: reading a SafeInt field with readInt, or the reverse,
 * would shift every later field. HeroHelpInfo embeds one of these and reads it in place.
 */
using System.Collections.Generic;

public class HeroAttributeBean
{
	public long key;
	
	/// <summary>
	/// Each SafeInt field is taken with readSafeInt and sent with writeSafeInt, never the plain int
	/// methods.
	/// </summary>
	public SafeInt heroId;
	
	public SafeInt lv;
	
	public SafeInt exp;
	
	/// <summary>
	/// A plain long placed between SafeInt fields; it must keep this exact position in both
	/// methods.
	/// </summary>
	public long fightPower;
	
	public SafeInt traitLv;
	
	public SafeInt hp;
	
	public SafeInt attack;
	
	public SafeInt attackSpeed;
	
	public SafeInt armor;
	
	public SafeInt magicResistance;
	
	public SafeInt hit;
	
	public SafeInt dodge;
	
	public SafeInt crit;
	
	public SafeInt critDamage;
	
	public SafeInt tenacity;
	
	public SafeInt block;
	
	public SafeInt storm;
	
	public SafeInt realDamage;
	
	public SafeInt realAvoid;
	
	/// <summary>
	/// Sent as one string through readUTF/writeUTF after the last stat and before the skill count.
	/// </summary>
	public string finishFateIds;
	
	
	/// <summary>
	/// Read appends skills here without clearing the list, so a reused instance keeps earlier
	/// skills.
	/// </summary>
	public List<HeroSkill> heroSkillList = new List<HeroSkill>();
	
	
	public short optionalSize;
	public byte[] optionalData;
	
	public HeroAttributeBean()
	{}
	
	public void Read(MsgReader reader)
	{
		key = reader.readLong();
		heroId = reader.readSafeInt();
		lv = reader.readSafeInt();
		exp = reader.readSafeInt();
		fightPower = reader.readLong();
		traitLv = reader.readSafeInt();
		hp = reader.readSafeInt();
		attack = reader.readSafeInt();
		attackSpeed = reader.readSafeInt();
		armor = reader.readSafeInt();
		magicResistance = reader.readSafeInt();
		hit = reader.readSafeInt();
		dodge = reader.readSafeInt();
		crit = reader.readSafeInt();
		critDamage = reader.readSafeInt();
		tenacity = reader.readSafeInt();
		block = reader.readSafeInt();
		storm = reader.readSafeInt();
		realDamage = reader.readSafeInt();
		realAvoid = reader.readSafeInt();
		finishFateIds = reader.readUTF();
		{
			// Example: a count of 3 reads three HeroSkill records before the trailer length; a
			// count of 0 reads none.
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				HeroSkill tempObj = new HeroSkill();
				tempObj.Read(reader);
				heroSkillList.Add(tempObj);
			}
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeLong(key);
		writer.writeSafeInt(heroId);
		writer.writeSafeInt(lv);
		writer.writeSafeInt(exp);
		writer.writeLong(fightPower);
		writer.writeSafeInt(traitLv);
		writer.writeSafeInt(hp);
		writer.writeSafeInt(attack);
		writer.writeSafeInt(attackSpeed);
		writer.writeSafeInt(armor);
		writer.writeSafeInt(magicResistance);
		writer.writeSafeInt(hit);
		writer.writeSafeInt(dodge);
		writer.writeSafeInt(crit);
		writer.writeSafeInt(critDamage);
		writer.writeSafeInt(tenacity);
		writer.writeSafeInt(block);
		writer.writeSafeInt(storm);
		writer.writeSafeInt(realDamage);
		writer.writeSafeInt(realAvoid);
		writer.writeUTF(finishFateIds);
		{
			int size = heroSkillList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				heroSkillList[i].Write(writer);
			}
		}
		// The trailer is written only when its length is nonzero and matches optionalData.Length;
		// otherwise a single 0 is written.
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
