/// <summary>
/// 模型背景(DisplayModelManager.ShowBackground)
/// </summary>
public static class BgType
{
    public const int MainCity = 0;
}
