/*
 * Serializable row of three name parts: before, middle and after strings.
 */
using System;
using FengBao_StaticData;

[Serializable]
public class ClubRobotNameTemplateVO
{
	public Int32 ID;
	public String beforeName1;
	public String middleName;
	public String afterName;
}
