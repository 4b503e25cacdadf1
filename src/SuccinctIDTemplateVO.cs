/*
 * Holds a serializable record of one ID followed by two itemType, itemID and itemNum triples,
 * matched by suffix.
 */
using System;

[Serializable]
public class SuccinctIDTemplateVO
{
	public int succinctID;

	public int itemType1;

	public int itemID1;

	public int itemNum1;

	public int itemType2;

	public int itemID2;

	public int itemNum2;
}
