/// <summary>
/// Carries one score reward box, its status and the activity id to a box widget.
/// </summary>
public class LimitRecruitScoreBoxInfo
{
  public LimitRecruitScoreRewardBean limitRecruitScoreRewardBean;
  public BoxStaus status;
  public int activityId;
}
