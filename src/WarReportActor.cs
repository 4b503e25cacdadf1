/*
 * Holds one combatant's battle statistics and its per-skill entries. Read and Write move a fixed
 * run of short counters with int totals interleaved, then a counted list of WarReportSkill, then
 * the optional trailer. The list is declared first but sent after all counters, so the wire order
 * follows the Read and Write bodies, not the field declarations.
 */
using UnityEngine;
using System.Collections.Generic;

public class WarReportActor
{
	/// <summary>
	/// Read fills this by appending and never clears it; Write sends its current Count ahead of the
	/// items.
	/// </summary>
	public List<WarReportSkill> reportSkillList = new List<WarReportSkill>();
	public short dieCount;
	public short beHitCount;
	public short beCritCount;
	public short dodgeCount;
	public short parryCount;
	public int beHitTotal;
	public short beSkillCount;
	public short beSkillCritCount;
	public int beSkillTotal;
	public short beCureCount;
	public short beCureCritCount;
	public int beCureTotal;
	public short hitCount;
	public short critCount;
	public short beDodgeCount;
	public short beParryCount;
	public int hitTotal;
	public short optionalSize;
	public byte[] optionalData;

	public WarReportActor() { }

	public void Read (MsgReader reader)
	{
		dieCount = reader.readShort ();
		beHitCount = reader.readShort ();
		beCritCount = reader.readShort ();
		dodgeCount = reader.readShort ();
		parryCount = reader.readShort ();
		// The totals are ints while the counts around them are shorts; each total closes its
		// group, e.g. beHitTotal follows the five shorts before it.
		beHitTotal = reader.readInt ();
		beSkillCount = reader.readShort ();
		beSkillCritCount = reader.readShort ();
		beSkillTotal = reader.readInt ();
		beCureCount = reader.readShort ();
		beCureCritCount = reader.readShort ();
		beCureTotal = reader.readInt ();
		hitCount = reader.readShort ();
		critCount = reader.readShort ();
		beDodgeCount = reader.readShort ();
		beParryCount = reader.readShort ();
		hitTotal = reader.readInt ();
		// A count of 0 or less reads no WarReportSkill entries and moves straight to the trailer
		// size.
		int listSize = reader.readInt ();
		for (int i = 0; i < listSize; i++) {
			WarReportSkill temp = new WarReportSkill ();
			temp.Read (reader);
			reportSkillList.Add (temp);
		}
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeShort (dieCount);
		writer.writeShort (beHitCount);
		writer.writeShort (beCritCount);
		writer.writeShort (dodgeCount);
		writer.writeShort (parryCount);
		writer.writeInt (beHitTotal);
		writer.writeShort (beSkillCount);
		writer.writeShort (beSkillCritCount);
		writer.writeInt (beSkillTotal);
		writer.writeShort (beCureCount);
		writer.writeShort (beCureCritCount);
		writer.writeInt (beCureTotal);
		writer.writeShort (hitCount);
		writer.writeShort (critCount);
		writer.writeShort (beDodgeCount);
		writer.writeShort (beParryCount);
		writer.writeInt (hitTotal);
		// Each entry then writes itself in list order.
		int listSize = reportSkillList.Count;
		writer.writeInt (listSize);
		for (int i = 0; i < listSize; i++) {
			reportSkillList [i].Write (writer);
		}
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
