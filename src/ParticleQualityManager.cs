/// <summary>
/// 特效品质: low particle quality is on while the graphics setting is LOW.
/// </summary>
public class ParticleQualityManager
{
    public static bool lowQuality = false;
}
