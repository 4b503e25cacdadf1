/// <summary>
/// 主城功能点的功能开启ID (the function table ids of EmFunctionID)
/// </summary>
public enum EmFunctionPointType
{
    Arena = 12,
    SignIn = 5,
    Recruit = 1,
    MysteryShop = 27,
    Carnival = 26,
    Boss = 30,
    Serial = 46,
    Lottery = 23,
    LevelUpFund = 25,
}
