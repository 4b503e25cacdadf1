/*
 * Row for the Fuben board: fills the base rank row first, then adds the star count from the same
 * RankInfo.
 */
using UnityEngine;

public class UIRankFubenItemDetail : UIRankItemDetail {

    public UILabel startNum;
	
	public override void SetInfo(UISuperGridItemInfo data)
    {
        base.SetInfo(data);

        if (rankData != null && rankData.rankInfo != null)
        {
            RankInfo rankinfo = rankData.rankInfo;
            startNum.text = rankinfo.star.ToString();
        }
    }
}
