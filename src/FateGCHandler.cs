/// <summary>
/// Passes hero fate updates whole to HeroDataCenter.OnHeroFateDataReceived.
/// </summary>
public class FateGCHandler
{
    public static void GC_Update_HeroFate_Info(GC_Update_HeroFate_Info_Msg msg)
    {
        HeroDataCenter.OnHeroFateDataReceived(msg);
    }
}
