/// <summary>
/// 购买体力面板的类型 (StrengthEnergyBuyPanel takes it as an int)
/// </summary>
public static class EmBuyEnergyType
{
    public const int Type6 = 6;
}
