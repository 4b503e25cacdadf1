/*
 * Base for the activity detail views: fills the notice text and picture from activityData and
 * formats the countdown time for the subclasses' timers.
 */
using UnityEngine;

public class UIOperationActivityTemplate : UISubView
{
    public UILabel activityNotice;
    public UITextureCtrl picture;
    public UICountDownTimer countDownTimer;
    public OperationActiviyData activityData;

    public void ShowTimeLabel(long time, UILabel timeLabel)
    {
        string temp;

        // time is in milliseconds. Example: 93,784,000 ms gives 1 day, 2 h, 3 min and 4 s, shown
        // as the day count, the day word, then 02:03:04.
        long day = time / (1000 * 60 * 60 * 24);
        long hour = (time % (1000 * 60 * 60 * 24)) / (1000 * 60 * 60);
        long min = (time % (1000 * 60 * 60)) / (1000 * 60);
        long ss1 = (time % (1000 * 60)) / 1000;
        temp = string.Format("{0}{1} {2:00}:{3:00}:{4:00}", day, StormLocalization.Get("CommonLabel_daynum"), hour, min, ss1);

        timeLabel.text = temp;
    }


    public virtual void Init()
    {
        activityNotice.text = activityData.activityListData.activityNotice;
        // A picture string that does not parse becomes -1 before it goes to the texture control.
        int tex = MUtils.PraseInt(activityData.activityListData.activityPic, -1);
        if (picture != null)
        {
            picture.SetTexture(tex);
        }
    }
}
