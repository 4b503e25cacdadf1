/*
 * Holds a serializable record keyed by ID, with library and succinct IDs and paired stat values.
 */
using System;

[Serializable]
public class SuccinctLibraryTemplateVO
{
	public int ID;

	public int liburaryID;

	public int succinctID;

	/// <summary>
	/// Each stat comes as a suffix 1 and suffix 2 int pair. The class enforces no order between the
	/// two.
	/// </summary>
	public int attack1;

	public int attack2;

	public int physicalDefense1;

	public int physicalDefense2;

	public int magicDefense1;

	public int magicDefense2;

	public int hp1;

	public int hp2;

	public int realDamage1;

	public int realDamage2;

	public int finalReduction1;

	public int finalReduction2;
}
