/*
 * Holds a serializable record of two ints and three strings.
 */
using System;

[Serializable]
public class SettingTemplateVO
{
	public int settingID;
	public int regionID;
	public string branchNumber;
	public string centerServerAddress;
	public string platformTypeName;
}
