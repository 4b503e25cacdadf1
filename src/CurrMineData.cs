using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using FengBao_StaticData;

public class CurrMineData : MonoBehaviour
{

	private int LocalPageNum = 0;                       //Number of current page.
	private int LocalAreaId = 0;                        //Number of current area.
	/// <summary>
	/// Cached static mine templates for the page and area last loaded.
	/// </summary>
	private List<mineTemplateVO> LocalMineList = new List<mineTemplateVO>();

    public List<SingleMineInfo> mineInfoList = new List<SingleMineInfo>();     //The data of the mines on this page.

	public void InitialMineInfo(GC_Tab_Data_Msg msg, int PageNum, int AreaId)
    {
		//Get new mine data.
		List<MineData> newMineList = new List<MineData>();
		if (msg != null)
		{
			newMineList = msg.mineList;
		}

		//Renew data from client. (Renew only when PageNum or AreaId changed.)
		if (LocalPageNum != PageNum || LocalAreaId != AreaId)
		{
			LocalMineList = StaticDataCenter.GetMineDataByPageAndArea(PageNum, AreaId);
			LocalPageNum = PageNum;
			LocalAreaId = AreaId;
		}

		//Deactive all mine icons in mineInfoList.
		foreach (SingleMineInfo o in mineInfoList)
		{
			o.gameObject.SetActive(false);
		}

		//Update every mine info from Client.
		foreach (mineTemplateVO o in LocalMineList)
		{
			SetOneMineInfoByLocaldata(o, msg);
		}


		//update every mine info from Server date.
		foreach (MineData o in newMineList)
		{
            SetOneMineInfoByServerdata(o, msg.addition);
           
		}
	}

	private void SetOneMineInfoByLocaldata(mineTemplateVO item, GC_Tab_Data_Msg msg)
	{
		// Template positions are 1-based indexes into mineInfoList; positions beyond the list are
		// skipped.
		if (item.position > mineInfoList.Count)
			return;

		SingleMineInfo currSingleMineInfo = mineInfoList[item.position - 1];

		currSingleMineInfo.SetMineInfoByLocaldata(item, LocalMineList);
	}

    private void SetOneMineInfoByServerdata(MineData item, int addition)
	{
        // A server mine with no static template has no position, so it is ignored.
        mineTemplateVO currLocalMineInfo = StaticDataCenter.GetMineDataByID(item.mineId);
        if (currLocalMineInfo == null)
        {
            return;
        }

		if (currLocalMineInfo.position > mineInfoList.Count)
			return;

		SingleMineInfo currSingleMineInfo = mineInfoList[currLocalMineInfo.position - 1];

        currSingleMineInfo.SetMineInfoByServerdata(item, addition);
	}
}
