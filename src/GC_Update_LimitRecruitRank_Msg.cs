/*
 * Carries a feedback code, a count-prefixed list of LimitRecruitRankBean entries, one
 * LimitRecruitMyRankInfoBean and an optional byte block. Read and Write walk these in the same
 * order, and each nested bean uses its own Read or Write on the shared reader or writer.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao_StaticData;
using wProtocol;

public class GC_Update_LimitRecruitRank_Msg
{
	public int	feedback; //反馈错误码
	public List<LimitRecruitRankBean>	limitRecruitRankRewardList;
	public LimitRecruitMyRankInfoBean	limitRecruitMyRankInfoBean;
	public short	optionalSize; //可选包长度
	public byte[]	optionalData; //可选包

	/// <summary>
	/// Both members are created here so Read can fill them in place and Write never meets null.
	/// </summary>
	public GC_Update_LimitRecruitRank_Msg(){			
		limitRecruitRankRewardList = new List<LimitRecruitRankBean>();
		limitRecruitMyRankInfoBean = new LimitRecruitMyRankInfoBean();
	}

	public void Read(MsgReader reader)        //读数据
	{ 
		feedback = reader.readInt(); //反馈错误码
		// The int count comes first, then each entry is built, read in turn and added to the list,
		// so items already in it stay ahead of the new ones.
		int limitRecruitRankRewardList_Count = reader.readInt();
		for(int i=0; i<limitRecruitRankRewardList_Count; i++)
		{
			LimitRecruitRankBean tmp_limitRecruitRankRewardList = new LimitRecruitRankBean();
			tmp_limitRecruitRankRewardList.Read(reader);
			limitRecruitRankRewardList.Add(tmp_limitRecruitRankRewardList);
		}
		limitRecruitMyRankInfoBean.Read(reader);
		optionalSize = reader.readShort(); //可选包长度
		if(optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize); //可选包缓冲区
		}
	}
	
	public void Write(MsgWriter writer)       //写数据
	{
		writer.writeInt(feedback); //反馈错误码
		int limitRecruitRankRewardList_Count = limitRecruitRankRewardList.Count;
		writer.writeInt(limitRecruitRankRewardList_Count);
		for(int i=0; i<limitRecruitRankRewardList_Count; i++)
		{
			limitRecruitRankRewardList[i].Write(writer);
		}
		limitRecruitMyRankInfoBean.Write(writer);
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		writer.writeShort(0);//可选包长度
		else
		{
			writer.writeShort(optionalSize);//可选包长度
			writer.writeBytes(optionalData);//可选包缓冲区
		}
	}


}
