/// <summary>
/// 模型背景(DisplayModelManager.ShowBackground)
/// </summary>
public static class BgType
{
    // The background of the furnace's panel (UIRetrievePanel shows it): the retrieve texture.
    public const int MainCity = DisplayModelManager.RetrieveModelBgTexture;
}
