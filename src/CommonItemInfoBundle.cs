/// <summary>
/// Holds one item's display data (icon, localized name, grade, description, owned count, flags) as
/// filled by GetCommonItemInfo; isHeroFragment is derived, counting hero debris, and equipment or
/// ornaments with itemID above 99999.
/// </summary>
public class CommonItemInfoBundle
{
	public int itemType;
	public int itemID;
	public int iconID;
	public string nameID;

	public string myName;
	public int grade;
	public string desc;
	public long ownCount;

	public bool isGoldPurpleHero;

	public int heroLevelIconID;

	public int textStar;

	public bool isHeroFragment
	{
		get
		{
			bool isHeroFragment = false;
		
			switch((EItemType)itemType)
			{
				case EItemType.HeroDebris:
					isHeroFragment = true;
				break;
				
				case EItemType.EquipmentAndDebris:
					isHeroFragment = itemID > 99999;
				break;
				
				case EItemType.ornaments:
					isHeroFragment = itemID > 99999;
				break;
			}
			
			return isHeroFragment;
		}
	}
}
