using UnityEngine;
using System.Collections.Generic;
using com.game.module;
#if !MICRO_CLIENT
using com.game.manager;
using com.game.data;
#endif

public class GC_Get_FlagList_Msg
{
	public int	feedback	;
	public short optionalSize = 0;
	public byte[] optionalData;

	public List<Flag> flagList = new List<Flag>();

	public GC_Get_FlagList_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		int flagListLen = reader.readInt();
		for(int i=0;i<flagListLen;i++){
			Flag temp = new Flag();
			temp.Read(reader);
			this.flagList.Add(temp);
		}
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		int flagListLen = flagList.Count;
		writer.writeInt(flagListLen);
		for(int i=0;i<flagListLen;i++){
			flagList[i].Write(writer);
		}
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}

public class GC_Get_HistroyHigh_Msg
{
	public int	feedback	;
	public short optionalSize = 0;
	public byte[] optionalData;

	public List<ContestRoleInfo> roleInfo = new List<ContestRoleInfo>();

	public GC_Get_HistroyHigh_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		int roleInfoLen = reader.readInt();
		for(int i=0;i<roleInfoLen;i++){
			ContestRoleInfo temp = new ContestRoleInfo();
			temp.Read(reader);
			this.roleInfo.Add(temp);
		}
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		int roleInfoLen = roleInfo.Count;
		writer.writeInt(roleInfoLen);
		for(int i=0;i<roleInfoLen;i++){
			roleInfo[i].Write(writer);
		}
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}

public class GC_Get_InvitationRewardList_Msg
{
	public int	feedback	;
	public short optionalSize = 0;
	public byte[] optionalData;

	public List<int> rewardidlist = new List<int>();

	public GC_Get_InvitationRewardList_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		int rewardidlistLen = reader.readInt();
		for(int i=0;i<rewardidlistLen;i++){
			this.rewardidlist.Add( reader.readInt() );
		}
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		int rewardidlistLen = rewardidlist.Count;
		writer.writeInt(rewardidlistLen);
		for(int i=0;i<rewardidlistLen;i++){
			writer.writeInt( rewardidlist[i] );
		}
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}

public class GC_Get_InvitationReward_Msg
{
	public int	feedback	;
	public int	invitationid	;
	public short optionalSize = 0;
	public byte[] optionalData;


	public GC_Get_InvitationReward_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		invitationid	= reader.readInt();
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(invitationid);
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}

public class GC_Get_Invitation_Msg
{
	public int	feedback	;
	public int	invitationcount	;
	public short optionalSize = 0;
	public byte[] optionalData;


	public GC_Get_Invitation_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		invitationcount	= reader.readInt();
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(invitationcount);
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}

public class GC_Get_LastContest_Msg
{
	public int	feedback	;
	public short optionalSize = 0;
	public byte[] optionalData;

	public List<ContestBattleInfo> histroyEliminateInfoList = new List<ContestBattleInfo>();

	public GC_Get_LastContest_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		int histroyEliminateInfoListLen = reader.readInt();
		for(int i=0;i<histroyEliminateInfoListLen;i++){
			ContestBattleInfo temp = new ContestBattleInfo();
			temp.Read(reader);
			this.histroyEliminateInfoList.Add(temp);
		}
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		int histroyEliminateInfoListLen = histroyEliminateInfoList.Count;
		writer.writeInt(histroyEliminateInfoListLen);
		for(int i=0;i<histroyEliminateInfoListLen;i++){
			histroyEliminateInfoList[i].Write(writer);
		}
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}

public class GC_Get_Lottery_BroadCast_Msg
{
	public int	feedback	;
	public short optionalSize = 0;
	public byte[] optionalData;

	public List<LotteryBroadCastInfo> lotteryMsgList = new List<LotteryBroadCastInfo>();

	public GC_Get_Lottery_BroadCast_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		int lotteryMsgListLen = reader.readInt();
		for(int i=0;i<lotteryMsgListLen;i++){
			LotteryBroadCastInfo temp = new LotteryBroadCastInfo();
			temp.Read(reader);
			this.lotteryMsgList.Add(temp);
		}
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		int lotteryMsgListLen = lotteryMsgList.Count;
		writer.writeInt(lotteryMsgListLen);
		for(int i=0;i<lotteryMsgListLen;i++){
			lotteryMsgList[i].Write(writer);
		}
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}

public class GC_Get_MainContestInfo_Msg
{
	public int	feedback	;
	public int	hadsignup	;
	public int	herocount	;
	public long	BettingUid	;
	public int	bettype	;
	public short optionalSize = 0;
	public byte[] optionalData;


	public GC_Get_MainContestInfo_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		hadsignup	= reader.readInt();
		herocount	= reader.readInt();
		BettingUid	= reader.readLong();
		bettype	= reader.readInt();
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(hadsignup);
		writer.writeInt(herocount);
		writer.writeLong(BettingUid);
		writer.writeInt(bettype);
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}

public class GC_Get_MammonInfo_Msg
{
	public int	feedback	;
	public int	status	;
	public long	surplustime	;
	public int	surpluscount	;
	public int	totaldiamond	;
	public short optionalSize = 0;
	public byte[] optionalData;


	public GC_Get_MammonInfo_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		status	= reader.readInt();
		surplustime	= reader.readLong();
		surpluscount	= reader.readInt();
		totaldiamond	= reader.readInt();
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(status);
		writer.writeLong(surplustime);
		writer.writeInt(surpluscount);
		writer.writeInt(totaldiamond);
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}

public class GC_Get_OrnamentsChipInfo_List_Msg
{
	public int	feedback	;
	public short optionalSize = 0;
	public byte[] optionalData;

	public List<OrnamentsChipInfo> updateOrnamentsChipList = new List<OrnamentsChipInfo>();

	public GC_Get_OrnamentsChipInfo_List_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		int updateOrnamentsChipListLen = reader.readInt();
		for(int i=0;i<updateOrnamentsChipListLen;i++){
			OrnamentsChipInfo temp = new OrnamentsChipInfo();
			temp.Read(reader);
			this.updateOrnamentsChipList.Add(temp);
		}
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		int updateOrnamentsChipListLen = updateOrnamentsChipList.Count;
		writer.writeInt(updateOrnamentsChipListLen);
		for(int i=0;i<updateOrnamentsChipListLen;i++){
			updateOrnamentsChipList[i].Write(writer);
		}
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}

public class GC_Get_OrnamentsInfo_List_Msg
{
	public int	feedback	;
	public short optionalSize = 0;
	public byte[] optionalData;

	public List<OrnamentsInfo> updateOrnamentsList = new List<OrnamentsInfo>();

	public GC_Get_OrnamentsInfo_List_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		int updateOrnamentsListLen = reader.readInt();
		for(int i=0;i<updateOrnamentsListLen;i++){
			OrnamentsInfo temp = new OrnamentsInfo();
			temp.Read(reader);
			this.updateOrnamentsList.Add(temp);
		}
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		int updateOrnamentsListLen = updateOrnamentsList.Count;
		writer.writeInt(updateOrnamentsListLen);
		for(int i=0;i<updateOrnamentsListLen;i++){
			updateOrnamentsList[i].Write(writer);
		}
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}

public class GC_Get_PetList_Msg
{
	public int	feedback	;
	public short optionalSize = 0;
	public byte[] optionalData;

	public Pet pet = new Pet();

	public GC_Get_PetList_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		pet.Read(reader);
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		pet.Write(writer);
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}

public class GC_Get_Score_Reward_Msg
{
	public int	feedback	;
	public int	scoreId	;
	public short optionalSize = 0;
	public byte[] optionalData;


	public GC_Get_Score_Reward_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		scoreId	= reader.readInt();
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(scoreId);
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}

public class GC_Get_SeckillCharge_Msg
{
	public int	feedback	;
	public int	seckillid	;
	public long	surplustime	;
	public int	status	;
	public short optionalSize = 0;
	public byte[] optionalData;


	public GC_Get_SeckillCharge_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		seckillid	= reader.readInt();
		surplustime	= reader.readLong();
		status	= reader.readInt();
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(seckillid);
		writer.writeLong(surplustime);
		writer.writeInt(status);
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}

public class GC_Get_SeckillReward_Msg
{
	public int	feedback	;
	public short optionalSize = 0;
	public byte[] optionalData;


	public GC_Get_SeckillReward_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}

public class GC_Get_SelfContest_Msg
{
	public int	feedback	;
	public int	wincount	;
	public int	failcount	;
	public int	integral	;
	public int	integralrank	;
	public short optionalSize = 0;
	public byte[] optionalData;

	public List<ContestBattleInfo> histroyEliminateInfoList = new List<ContestBattleInfo>();

	public GC_Get_SelfContest_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		wincount	= reader.readInt();
		failcount	= reader.readInt();
		integral	= reader.readInt();
		integralrank	= reader.readInt();
		int histroyEliminateInfoListLen = reader.readInt();
		for(int i=0;i<histroyEliminateInfoListLen;i++){
			ContestBattleInfo temp = new ContestBattleInfo();
			temp.Read(reader);
			this.histroyEliminateInfoList.Add(temp);
		}
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(wincount);
		writer.writeInt(failcount);
		writer.writeInt(integral);
		writer.writeInt(integralrank);
		int histroyEliminateInfoListLen = histroyEliminateInfoList.Count;
		writer.writeInt(histroyEliminateInfoListLen);
		for(int i=0;i<histroyEliminateInfoListLen;i++){
			histroyEliminateInfoList[i].Write(writer);
		}
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}

public class GC_Get_SelfScheduleInfo_Msg
{
	public int	feedback	;
	public int	integral	;
	public int	wincount	;
	public int	failcount	;
	public int	isout	;
	public short optionalSize = 0;
	public byte[] optionalData;

	public List<ContestBattleInfo> battleInfoList = new List<ContestBattleInfo>();

	public GC_Get_SelfScheduleInfo_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		integral	= reader.readInt();
		wincount	= reader.readInt();
		failcount	= reader.readInt();
		isout	= reader.readInt();
		int battleInfoListLen = reader.readInt();
		for(int i=0;i<battleInfoListLen;i++){
			ContestBattleInfo temp = new ContestBattleInfo();
			temp.Read(reader);
			this.battleInfoList.Add(temp);
		}
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(integral);
		writer.writeInt(wincount);
		writer.writeInt(failcount);
		writer.writeInt(isout);
		int battleInfoListLen = battleInfoList.Count;
		writer.writeInt(battleInfoListLen);
		for(int i=0;i<battleInfoListLen;i++){
			battleInfoList[i].Write(writer);
		}
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}

public class GC_Get_ShareList_Msg
{
	public int	feedback	;
	public short optionalSize = 0;
	public byte[] optionalData;

	public List<Share> shareList = new List<Share>();

	public GC_Get_ShareList_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		int shareListLen = reader.readInt();
		for(int i=0;i<shareListLen;i++){
			Share temp = new Share();
			temp.Read(reader);
			this.shareList.Add(temp);
		}
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		int shareListLen = shareList.Count;
		writer.writeInt(shareListLen);
		for(int i=0;i<shareListLen;i++){
			shareList[i].Write(writer);
		}
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}

public class GC_Get_Share_Msg
{
	public int	feedback	;
	public int	invitationcount	;
	public int	invitationstatus	;
	public string	invitationnum	;
	public short optionalSize = 0;
	public byte[] optionalData;


	public GC_Get_Share_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		invitationcount	= reader.readInt();
		invitationstatus	= reader.readInt();
		invitationnum	= reader.readUTF();
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(invitationcount);
		writer.writeInt(invitationstatus);
		writer.writeUTF(invitationnum);
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}

public class GC_Get_SignupRoleList_Msg
{
	public int	feedback	;
	public short optionalSize = 0;
	public byte[] optionalData;

	public List<ContestRoleInfo> SignupRoleInfo = new List<ContestRoleInfo>();

	public GC_Get_SignupRoleList_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		int SignupRoleInfoLen = reader.readInt();
		for(int i=0;i<SignupRoleInfoLen;i++){
			ContestRoleInfo temp = new ContestRoleInfo();
			temp.Read(reader);
			this.SignupRoleInfo.Add(temp);
		}
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		int SignupRoleInfoLen = SignupRoleInfo.Count;
		writer.writeInt(SignupRoleInfoLen);
		for(int i=0;i<SignupRoleInfoLen;i++){
			SignupRoleInfo[i].Write(writer);
		}
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}

public class GC_Get_SystemBroadcastList_Msg
{
	public int	feedback	;
	public short optionalSize = 0;
	public byte[] optionalData;

	public List<Broadcast> systemBroadcastList = new List<Broadcast>();

	public GC_Get_SystemBroadcastList_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		int systemBroadcastListLen = reader.readInt();
		for(int i=0;i<systemBroadcastListLen;i++){
			Broadcast temp = new Broadcast();
			temp.Read(reader);
			this.systemBroadcastList.Add(temp);
		}
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		int systemBroadcastListLen = systemBroadcastList.Count;
		writer.writeInt(systemBroadcastListLen);
		for(int i=0;i<systemBroadcastListLen;i++){
			systemBroadcastList[i].Write(writer);
		}
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}

public class GC_Give_ShareReward_Msg
{
	public int	feedback	;
	public short optionalSize = 0;
	public byte[] optionalData;


	public GC_Give_ShareReward_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}

public class GC_Grab_OrnamentsChipList_Msg
{
	public int	feedback	;
	public short optionalSize = 0;
	public byte[] optionalData;

	public List<int> chipList = new List<int>();

	public GC_Grab_OrnamentsChipList_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		int chipListLen = reader.readInt();
		for(int i=0;i<chipListLen;i++){
			this.chipList.Add( reader.readInt() );
		}
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		int chipListLen = chipList.Count;
		writer.writeInt(chipListLen);
		for(int i=0;i<chipListLen;i++){
			writer.writeInt( chipList[i] );
		}
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}

public class GC_Grab_Result_Msg
{
	public int	feedback	;
	public int	status	;
	public short optionalSize = 0;
	public byte[] optionalData;

	public List<int> chipList = new List<int>();
	public List<RewardsList> rewardsList = new List<RewardsList>();

	public GC_Grab_Result_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		status	= reader.readInt();
		int chipListLen = reader.readInt();
		for(int i=0;i<chipListLen;i++){
			this.chipList.Add( reader.readInt() );
		}
		int rewardsListLen = reader.readInt();
		for(int i=0;i<rewardsListLen;i++){
			RewardsList temp = new RewardsList();
			temp.Read(reader);
			this.rewardsList.Add(temp);
		}
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(status);
		int chipListLen = chipList.Count;
		writer.writeInt(chipListLen);
		for(int i=0;i<chipListLen;i++){
			writer.writeInt( chipList[i] );
		}
		int rewardsListLen = rewardsList.Count;
		writer.writeInt(rewardsListLen);
		for(int i=0;i<rewardsListLen;i++){
			rewardsList[i].Write(writer);
		}
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}

public class GC_Grab_RoleInfoList_Msg
{
	public int	feedback	;
	public short optionalSize = 0;
	public byte[] optionalData;

	public List<RoleInfo> grabRoleInfoList = new List<RoleInfo>();

	public GC_Grab_RoleInfoList_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		int grabRoleInfoListLen = reader.readInt();
		for(int i=0;i<grabRoleInfoListLen;i++){
			RoleInfo temp = new RoleInfo();
			temp.Read(reader);
			this.grabRoleInfoList.Add(temp);
		}
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		int grabRoleInfoListLen = grabRoleInfoList.Count;
		writer.writeInt(grabRoleInfoListLen);
		for(int i=0;i<grabRoleInfoListLen;i++){
			grabRoleInfoList[i].Write(writer);
		}
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}

public class GC_HURT_RANK_DATA_Msg
{
	public int	feedback	;
	public short optionalSize = 0;
	public byte[] optionalData;

	public List<RoleHurtBean> hurtList = new List<RoleHurtBean>();

	public GC_HURT_RANK_DATA_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		int hurtListLen = reader.readInt();
		for(int i=0;i<hurtListLen;i++){
			RoleHurtBean temp = new RoleHurtBean();
			temp.Read(reader);
			this.hurtList.Add(temp);
		}
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		int hurtListLen = hurtList.Count;
		writer.writeInt(hurtListLen);
		for(int i=0;i<hurtListLen;i++){
			hurtList[i].Write(writer);
		}
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}

public class GC_HeroDecomposeList_Msg
{
	public int	feedback	;
	public short optionalSize = 0;
	public byte[] optionalData;

	public List<HeroDecompose> heroDecomposeList = new List<HeroDecompose>();

	public GC_HeroDecomposeList_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		int heroDecomposeListLen = reader.readInt();
		for(int i=0;i<heroDecomposeListLen;i++){
			HeroDecompose temp = new HeroDecompose();
			temp.Read(reader);
			this.heroDecomposeList.Add(temp);
		}
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		int heroDecomposeListLen = heroDecomposeList.Count;
		writer.writeInt(heroDecomposeListLen);
		for(int i=0;i<heroDecomposeListLen;i++){
			heroDecomposeList[i].Write(writer);
		}
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}

public class GC_HeroDetailedList_Show_Msg
{
	public int	feedback	;
	public short optionalSize = 0;
	public byte[] optionalData;

	public List<HeroAttributeBean> showHeroDetailedList = new List<HeroAttributeBean>();

	public GC_HeroDetailedList_Show_Msg()
	{
	}

	public void Read(com.game.module.net.MsgReader reader)
	{
		feedback	= reader.readInt();
		int showHeroDetailedListLen = reader.readInt();
		for(int i=0;i<showHeroDetailedListLen;i++){
			HeroAttributeBean temp = new HeroAttributeBean();
			temp.Read(reader);
			this.showHeroDetailedList.Add(temp);
		}
		optionalSize = reader.readShort();
		if( optionalSize > 0 ) optionalData = reader.readBytes( optionalSize );
	}

	public void Write(com.game.module.net.MsgWriter writer)
	{
		writer.writeInt(feedback);
		int showHeroDetailedListLen = showHeroDetailedList.Count;
		writer.writeInt(showHeroDetailedListLen);
		for(int i=0;i<showHeroDetailedListLen;i++){
			showHeroDetailedList[i].Write(writer);
		}
		if( optionalSize == 0
			|| optionalData == null
			|| optionalData.Length != optionalSize)
			writer.writeShort(0);
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
