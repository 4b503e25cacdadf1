/*
 * Holds a serializable record of per-vip-level privilege values keyed by ID and vipLv. All fields
 * are int except the two string type fields. Unset ints read as 0, so readers cannot tell an unset
 * field from an explicit 0.
 */
using System;

[Serializable]
public class VipPrivilegeTemplateVO
{
	public int ID;

	public int vipLv;

	public int buyPhysical;

	public int replicaReset;

	/// <summary>
	/// replicaReset has no suffix while the next two carry 2 and 3. hardReset1 and hardReset2
	/// below, by contrast, start at 1.
	/// </summary>
	public int replicaReset2;

	public int replicaReset3;

	public int strengthen;

	public int strengthenCrit;

	public int repeatedlyCrit;

	public int loots5;

	public int dailyInstance;

	public int buyDailyInstance;

	public int mysticalShop;

	public int mysticalShopFree;

	public int times5;

	public int times10;

	public int impress;

	public int vipGift;

	/// <summary>
	/// These are the only string fields in the class, so they default to null rather than 0.
	/// </summary>
	public string vipPrivilegeType;

	public string vipPrivilegeTypeID;

	public int vip5Sao;

	public int bossBuyCount;

	public int clubInspire;

	public int mammon;

	public int vipIcon;

	public int pvpSkip;

	public int endlessCount;

	public int hardReset1;

	public int hardReset2;

	public int synthesisAllOpen;

	public int automaticSnatch;

	public int artifact2;

	public int artifact3;
}
