/*
 * Serializable row: an ID, useStar, an attribute type with its value, and buffclub.
 */
using System;
using FengBao_StaticData;

[Serializable]
public class AttributeBonusTemplateVO
{
	public Int32 ID;
	public Int32 useStar;
	public Int32 attributeType;
	public Int32 attribute;
	public Int32 buffclub;
}
