/// <summary>
/// Building codes. City buildings take 1 to 13, and club buildings start at 100. The hex values
/// 0x65 to 0x6b continue that run as 101 to 107, and None is 0.
/// </summary>
public enum EmBuildingName
{
    None = 0,
    CityInstanceEntrance = 1,
    CityArena = 2,
    CityJuXianTai = 3,
    CityKunLunMirror = 4,
    CityLunHuiFurnase = 5,
    CityGrabField = 6,
    CityShop = 7,
    CityMysteriousShop = 8,
    CityInfiniteTower = 9,
    CityMailOffice = 10,
    CityGuillotineForMonsters = 11,
    CityLookForFairy = 12,
    CityClub = 13,
    ClubHall = 100,
    ClubTreasury = 0x65,
    ClubContribution = 0x66,
    ClubInstance = 0x67,
    ClubRedEnvelope = 0x68,
    ClubFight = 0x69,
    ClubNotice = 0x6a,
    ClubShakeDice = 0x6b
}
