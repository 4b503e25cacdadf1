/*
 * Shows the player's club name, level and experience bar. It requests public club info on Start
 * with OnClubInfoReceived as the callback, and removes that callback on destroy so a destroyed
 * object is not called.
 */
using UnityEngine;

public class ClubInfoCtrl : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel lvLabel;
    public UILabel expLabel;
    public UISlider expSlider;

	void Start()
	{
        DynamicDataCenter.RequestData(EmDataType.CLUB_PUBLIC_INFO, OnClubInfoReceived, true);
	}

	void OnDestroy()
	{
		DynamicDataCenter.RemoveCallBack (EmDataType.CLUB_PUBLIC_INFO, OnClubInfoReceived);
	}

    public void OnClubInfoReceived(params object[] args)
    {
        nameLabel.text = ClubDataCenter.clubInfo.clubName;
        lvLabel.text = "Lv." + ClubDataCenter.clubInfo.lv;

        ClubTemplateVO tempVo = ClubTemplateVODataCenter.GetTemplateVO(ClubDataCenter.clubInfo.lv);
        if (tempVo != null)
        {
			// At exactly the level's experience cap the label reads MAX while the slider shows 1.
			// For example, 300 of 300 shows MAX, and 120 of 300 shows 120/300 with a fill of 0.4.
			if (tempVo.clubExp == ClubDataCenter.clubInfo.clubExp) {
				expLabel.text = "MAX";
			} else {
				expLabel.text = string.Format("{0}/{1}", ClubDataCenter.clubInfo.clubExp, tempVo.clubExp);
			}
			expSlider.value = (float)ClubDataCenter.clubInfo.clubExp / (float)tempVo.clubExp;
        }
    }
}
