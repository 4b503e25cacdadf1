using System;
/// <summary>
/// Links a hero to an artifact inside a pool; odds is its weight in that pool.
/// </summary>
[Serializable]
public class EndlessHeroClubTemplateVO
{
	/// <summary>
	/// 页ID
	/// </summary>
	public int iD;

	/// <summary>
	/// 库ID
	/// </summary>
	public int 库ID;

	/// <summary>
	/// 英雄ID
	/// </summary>
	public int heroID;

	/// <summary>
	/// 法宝ID
	/// </summary>
	public int artifactID;

	/// <summary>
	/// see p1_1_头龙数值
	/// </summary>
	public int odds;
}
