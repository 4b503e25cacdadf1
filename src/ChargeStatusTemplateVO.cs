/*
 * Serializable row whose only field is an Int32 ID.
 */
using System;
using FengBao_StaticData;

[Serializable]
public class ChargeStatusTemplateVO
{
	public Int32 ID;
}
