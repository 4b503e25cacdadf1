/*
 * Shows a task's reward list in its award grid and hides its own GameObject when closed.
 */
using UnityEngine;

public class TaskResultPanel : MonoBehaviour
{
    public AwardGridCtrl awardCtrl;

    public void SetContent(System.Collections.Generic.List<RewardData> rewardlist)
    {
        awardCtrl.ShowAwards(rewardlist);
    }

    public void CloseResultPanel()
    {
        gameObject.SetActive(false);
    }
}
