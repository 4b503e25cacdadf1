/*
 * Yesterday's review page switches between the top-eight bracket and the player's own matches from
 * yesterday. OnOpen requests the history knockout data with SetHistoryData as its callback. That
 * callback redraws whichever view CompetitionDataCenter.reviewpageIsShowTop8 holds, and ClickPre
 * and ClickToTop8 switch views directly.
 */
using UnityEngine;

/// <summary>
/// 竞技场 昨日回顾页
/// </summary>
public class CompetitionReviewPage : MonoBehaviour
{
	/// <summary>
	/// 八强对阵
	/// </summary>
	public CompetionTop8Ctrl top8Ctrl;

	public GameObject btnPre;
	public GameObject btnSuff;

	/// <summary>
	/// 我的昨日比赛
	/// </summary>
	public CompetitionMyYesterdayPage myYesterdayUI;

	public GameObject bg;

	public void OnOpen()
	{
		DynamicDataCenter.RequestData(EmDataType.Competition_HistoryKnockout, SetHistoryData, true);
		bg.SetActive(true);
	}

	public void OnClose()
	{
		DynamicDataCenter.RemoveCallBack(EmDataType.Competition_HistoryKnockout, SetHistoryData);
	}

	public void SetHistoryData(params object[] obj)
	{
		ShowUI(CompetitionDataCenter.reviewpageIsShowTop8);
	}

	/// <summary>
	/// 显示八强或我的昨日比赛
	/// </summary>
	private void ShowUI(bool isShowTop8)
	{
		// With no history entries, the bracket, btnPre and the own-match view are hidden, and
		// btnSuff keeps its state.
		if (CompetitionDataCenter.HistoryKnockoutResoult.Count == 0)
		{
			top8Ctrl.gameObject.SetActive(false);
			btnPre.SetActive(false);
			myYesterdayUI.gameObject.SetActive(false);
			return;
		}

		// The chosen view is written back to the data center, so the next data callback shows the
		// same view.
		CompetitionDataCenter.reviewpageIsShowTop8 = isShowTop8;

		top8Ctrl.gameObject.SetActive(isShowTop8);
		btnPre.SetActive(isShowTop8);
		btnSuff.SetActive(!isShowTop8);

		// Only the bracket view keeps bg visible; the own-match view hides it after opening
		// itself.
		if (isShowTop8)
		{
			myYesterdayUI.gameObject.SetActive(false);
			bg.SetActive(true);
			top8Ctrl.SetData(CompetitionDataCenter.HistoryKnockoutResoult, true);
		}
		else
		{
			myYesterdayUI.gameObject.SetActive(true);
			myYesterdayUI.OnOpen();
			bg.SetActive(false);
		}
	}

	public void ClickPre()
	{
		ShowUI(false);
	}

	public void ClickToTop8()
	{
		ShowUI(true);
	}
}
