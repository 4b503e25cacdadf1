/*
 * Fills one rank row of a club PVP result with the rank number, the player name, and the remaining
 * HP formatted through a localized template.
 */
using UnityEngine;

public class ClubPVPBattleResultRankCtrl : MonoBehaviour {

	// 翻译内容
	private const string CLUB_PVPRESULT_REMAINHP = "club_pvpresult_remainHp"; 


	// playername Label
	public UILabel rankNumLabel;
	public UILabel playerNameLabel;
	public UILabel remainHpLabel;


	public void SetInfo( int num, string playername, int remainHp ) {
		this.rankNumLabel.text = num.ToString ();
		this.playerNameLabel.text = playername.ToString ();
		// The localized string acts as the format, with remainHp passed as argument 0.
		this.remainHpLabel.text = string.Format(StormLocalization.Get(CLUB_PVPRESULT_REMAINHP), remainHp);
	
	}


}
