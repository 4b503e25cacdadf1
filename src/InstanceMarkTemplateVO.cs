/*
 * Serializable record that links an instanceID to two asset bundle name strings and two ints.
 */
using System;
[Serializable]
public class InstanceMarkTemplateVO
{
	public int instanceID;
	
	public string assetBundleName;

    public string hdAssetBundleName;

	public int change;
	
	public int functionid;
}
