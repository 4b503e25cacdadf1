/*
 * Displays one club score reward box. The box is shown closed unless its state is Finished, is
 * labelled with the score grade, and has a ready effect and red point while Reached. The open
 * effect plays only when a later SetData call moves the box from Reached to Finished. Clicking
 * opens the box reward panel with the last data.
 */
using UnityEngine;

public class UIClubScoreBox : MonoBehaviour {
	public GameObject closeBoxGo;
	public GameObject openBoxGo;
	public UILabel numLabel;
	public ParticleSystem openEffect;
	public ParticleSystem readyEffect;
	public GameObject redpoint;
	ClubScoreRewardState status;
	ClubScoreData data;
	public void SetData(ClubScoreData data){
		// The previous state is kept so the Reached-to-Finished change can be detected; on the
		// first call, status holds the enum's default value.
		ClubScoreRewardState preState = status;
		status = data.state;
		redpoint.SetActive (false);

		this.data = data;
		if (data.state == ClubScoreRewardState.UnReach) {
			openBoxGo.SetActive(false);
			closeBoxGo.SetActive(true);
		}
		else if (data.state == ClubScoreRewardState.Reached) {
			openBoxGo.SetActive(false);
			closeBoxGo.SetActive(true);
		}
		else if (data.state == ClubScoreRewardState.Finished) {
			openBoxGo.SetActive(true);
			closeBoxGo.SetActive(false);
		}
		else {
			openBoxGo.SetActive(false);
			closeBoxGo.SetActive(true);
		}
		numLabel.text=data.tmpl.scoreGrade.ToString();
		if (data.state == ClubScoreRewardState.Reached) {
			readyEffect.gameObject.SetActive(true);
			readyEffect.Play(true);
			redpoint.SetActive(true);
			openEffect.gameObject.SetActive(false);
		}
		else {
			readyEffect.gameObject.SetActive(false);
			readyEffect.Stop(false);
			if (preState == ClubScoreRewardState.Reached && status == ClubScoreRewardState.Finished) {
				openEffect.gameObject.SetActive(true);
				openEffect.Play(true);
			}
		}
	}

	public void OnBoxClick(){
		UIClubBoxRewardPanel panel = UIPanelManagerClub.GetInstance().OpenPanel("ClubBoxRewardPanel") as UIClubBoxRewardPanel;
		if(panel!=null)
		panel.SetInfo(data);
	}
}
