/*
 * Encodes five int properties and the optional trailer; since every field has the same type, only
 * the matching line order in Read and Write keeps the five values from being swapped.
 */
using UnityEngine;

public class SuccinctPropData
{
	public int artifactGrade;
	public int propKind;
	public int attributeGrade;
	public int propValue;
	public int lockState;
	public short optionalSize;
	public byte[] optionalData;

	public SuccinctPropData() { }

	public void Read (MsgReader reader)
	{
		artifactGrade = reader.readInt ();
		propKind = reader.readInt ();
		attributeGrade = reader.readInt ();
		propValue = reader.readInt ();
		lockState = reader.readInt ();
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (artifactGrade);
		writer.writeInt (propKind);
		writer.writeInt (attributeGrade);
		writer.writeInt (propValue);
		writer.writeInt (lockState);
		// Write sends a size of 0 unless optionalData is non-null and exactly optionalSize long.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
