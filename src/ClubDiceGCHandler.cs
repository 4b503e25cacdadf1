/// <summary>
/// Routes dice messages into ClubShakeDiceDataCenter and the UIClubShakeCubePanel singleton. Enter,
/// best, start and change messages go to the data center whole. After an accounts message is
/// stored, the panel's preShakeDiceCount is reset to 0 if the panel exists and is active. Then
/// CG_Club_Dice_Rank(true) and CG_Club_Show_Image are called with the current
/// ClubDataCenter.clubInfo.id. The rank and image replies are drawn only while that panel is
/// active, and are dropped otherwise.
/// </summary>
public class ClubDiceGCHandler
{
    public static void GC_Club_Enter_Dice(GC_Club_Enter_Dice_Msg msg)
    {
        ClubShakeDiceDataCenter.SetShakeDiceInfo(msg);
    }

    public static void GC_Club_Dice_Best(GC_Club_Dice_Best_Msg msg)
    {
        ClubShakeDiceDataCenter.SetShakeDiceBestPlayerInfo(msg);
    }

    public static void GC_Club_Start_Dice(GC_Club_Start_Dice_Msg msg)
    {
        ClubShakeDiceDataCenter.UpdateShakeOneTimesInfo(msg);
    }

    public static void GC_Club_Change_Dice(GC_Club_Change_Dice_Msg msg)
    {
        ClubShakeDiceDataCenter.UpdateChangeOneTimesInfo(msg);
    }

    public static void GC_Club_Accounts_Dice(GC_Club_Accounts_Dice_Msg msg)
    {
        ClubShakeDiceDataCenter.UpdateCompleteOneTimesInfo(msg);
        if (UIClubShakeCubePanel.Instance != null && UIClubShakeCubePanel.Instance.isUIActive)
            UIClubShakeCubePanel.Instance.shakeCubeResult.preShakeDiceCount = 0;
        //请求排行榜数据
        ClubDiceCGMessage.CG_Club_Dice_Rank(true);
        //请求刷新控制器数据
        ClubDiceCGMessage.CG_Club_Show_Image(ClubDataCenter.clubInfo.id);
    }

    public static void GC_Club_Dice_Rank(GC_Club_Dice_Rank_Msg msg)
    {
        if (UIClubShakeCubePanel.Instance != null && UIClubShakeCubePanel.Instance.isUIActive)
            UIClubShakeCubePanel.Instance.ShowRankPanelInfo(msg.clubDiceRankList);
    }

    public static void GC_Club_Show_Image(GC_Club_Show_Image_Msg msg)
    {
        if (UIClubShakeCubePanel.Instance != null && UIClubShakeCubePanel.Instance.isUIActive)
            UIClubShakeCubePanel.Instance.RefreshRankGrid(msg.clubDiceRoleList);
    }
}
