/*
 * Holds a serializable record of int fields in two groups, one prefixed hero and one prefixed
 * equip, plus trait and two rebirth values. The class does not link the groups or check any field,
 * so each reader decides how they combine.
 */
using System;

[Serializable]
public class ResolveTemplateVO
{
	public int ID;
	public int trait;
	public int heroResolveItemType;
	public int heroResolveItemID;
	public int heroResolve;
	public int fragmentResolve;
	public int equipResolveItemType;
	public int equipResolveItemID;
	public int equipResolve;
	public int heroRebirth;
	public int equipRebirth;
}
