/*
 * Shows the first extra attribute bonus from the tower climb info in a popup. The popup appears
 * only when floorInfo.steps, climbInfo.pass and climbInfo.lastresult are all 1, and the OK button
 * hides it.
 */
using UnityEngine;

public class InfiniteTowerPanelExtraRewardAttributeTipPage : MonoBehaviour {
    
    public UILabel extraAttribute;

    public void Show() {
        if (HasPlayed())
            return;

        // With an empty bonus list, nothing is written and the page keeps its current active
        // state.
        if (InfiniteTowerDataCenter.climbInfo.addAttList.Count > 0) {
            AddAtt att = InfiniteTowerDataCenter.climbInfo.addAttList[0];
            extraAttribute.text = 
                string.Format("{0} [8ffe4c]+{1:0.##}%[-]", MUtils.GetAttibuteName((EmHeroAttributes)att.atttype), att.attvalue/100f);
            this.gameObject.SetActive(true);
        }
    }

    bool HasPlayed() {
        GC_Climb_Info_Msg climbInfo = InfiniteTowerDataCenter.climbInfo;

        if (InfiniteTowerDataCenter.floorInfo.steps == 1 &&
            climbInfo.pass == 1 &&
            climbInfo.lastresult == 1)
            return false;

        return true;
    }

    public void OnOkClicked() {
        this.gameObject.SetActive(false);
    }
}
