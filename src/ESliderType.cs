/// <summary>
/// Slider kinds for health and reborn bars, numbered 1 to 5.
/// </summary>
public enum ESliderType
{
    SliderHeroHp = 1,
    SliderEnemyHp = 2,
    SliderReborn = 3,
    SliderEndPointHp = 4,
    SliderBossHp = 5
}
