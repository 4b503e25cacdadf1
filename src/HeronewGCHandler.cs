/// <summary>
/// Feeds hero, fragment and skill messages into HeroDataCenter and then notifies listeners. The
/// fragment list and fragment update handlers signal HERO_DEBRIS_DATA_LIST to DynamicDataCenter and
/// re-run the HeroCanComposite red-point check. The detailed and decompose list handlers signal
/// HERO_DATA_LIST and re-run both HeroCanComposite and HeroHasStrongEquip. In each case the data
/// center is updated first, so the signal and red-point checks see the new data. Skill data is
/// stored without a signal, and the convert reply only shows a tip.
/// </summary>
public class HeronewGCHandler
{
    public static void GC_HeroFragment_ShowList(GC_HeroFragment_ShowList_Msg msg)
    {
        HeroDataCenter.OnHeroDebrisListReceived(msg.showHeroFragmentList);
        DynamicDataCenter.ReceiveData(EmDataType.HERO_DEBRIS_DATA_LIST);
        //更新红点
        RedPointManager.GetInstance().HeroCanComposite();
    }

    public static void GC_HeroDetailedList_Show(GC_HeroDetailedList_Show_Msg msg)
    {
        HeroDataCenter.OnHeroDetailedListReceived(msg);
        DynamicDataCenter.ReceiveData(EmDataType.HERO_DATA_LIST);
        //更新红点
        RedPointManager.GetInstance().HeroCanComposite();
        RedPointManager.GetInstance().HeroHasStrongEquip();
    }

    public static void GC_HeroDecomposeList(GC_HeroDecomposeList_Msg msg)
    {
        HeroDataCenter.OnHeroDecomposeListReceived(msg);
        DynamicDataCenter.ReceiveData(EmDataType.HERO_DATA_LIST);
        //更新红点
        RedPointManager.GetInstance().HeroCanComposite();
        RedPointManager.GetInstance().HeroHasStrongEquip();
    }

    public static void GC_HeroSkill_Show(GC_HeroSkill_Show_Msg msg)
    {
        HeroDataCenter.OnHeroSkillDataReceived(msg);
    }

    public static void GC_Update_HeroFragment_Info(GC_Update_HeroFragment_Info_Msg msg)
    {
        HeroDataCenter.OnUpdateDebrisList(msg);
        DynamicDataCenter.ReceiveData(EmDataType.HERO_DEBRIS_DATA_LIST);
        //更新红点
        RedPointManager.GetInstance().HeroCanComposite();
    }

    public static void GC_Convert_HeroFragment(GC_Convert_HeroFragment_Msg msg)
    {
        UIPopTipsManager.PopText(StormLocalization.Get("commonly_fragment_exchange_success"));
    }
}
