/*
 * Info popup for the hidden tower floor. SetData looks up the MysticalTemplateVO by level ID and
 * shows the recommended power from expandInfo.hiddenPassFightForce and the template's three
 * rewards. The buttons close the page, open ArenaLineUpPanel to adjust the lineup, or start the
 * challenge through InfiniteTowerDataCenter.
 */
using UnityEngine;

public class InfiniteTowerPanelMysteriousFloorPage : MonoBehaviour
{
    public UILabel passCondition;

    public UILabel bossName;

    public UILabel recommendPower;

    /// <summary>
    /// Filled in fixed order from the template's reward fields 1 to 3, so all three entries must be
    /// assigned in the inspector.
    /// </summary>
    public UIIconCtrl[] awardsArray = new UIIconCtrl[3];

    public void SetData(int levelID)
    {
        MysticalTemplateVO mysticalTemplateVO = StaticDataCenter.GetMysticalTemplate(levelID);
        if (mysticalTemplateVO == null)
        {
            // When the template is missing, the labels and icons keep whatever they showed before.
            Debug.LogError("MysticalTemplateVO id = " + levelID + "is not found");
        }
        else
        {
            this.recommendPower.text = InfiniteTowerDataCenter.expandInfo.hiddenPassFightForce.ToString();
            this.awardsArray[0].SetInfo(mysticalTemplateVO.rewardID1, mysticalTemplateVO.rewardType1, mysticalTemplateVO.rewardNum1, null);
            this.awardsArray[1].SetInfo(mysticalTemplateVO.rewardID2, mysticalTemplateVO.rewardType2, mysticalTemplateVO.rewardNum2, null);
            this.awardsArray[2].SetInfo(mysticalTemplateVO.rewardID3, mysticalTemplateVO.rewardType3, mysticalTemplateVO.rewardNum3, null);
        }
    }

    public void OnCloseBtnClicked()
    {
        this.gameObject.SetActive(false);
    }

    public void OnEmbattleBtnClicked()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("ArenaLineUpPanel", new object[0]);
    }

    public void OnChallengeBtnClicked()
    {
        InfiniteTowerDataCenter.ChallengeMysteriousFloor();

        // When Main.pvpSkipPlay is set, the page closes itself right after the challenge request.
        if (Main.pvpSkipPlay)
        {
            OnCloseBtnClicked();
        }
    }
}
