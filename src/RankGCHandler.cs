/*
 * Forwards rank messages to RankingDataCenter, with one method each for the common list, the hero
 * list, the equipment-ornament list and the player's own common rank.
 */
using UnityEngine;

public class RankGCHandler 
{
	public static void GC_Show_Rank(GC_Show_Rank_Msg msg)
	{		
		RankingDataCenter.OnCommonRankListReceived(msg);
	}
	
	public static void GC_HeroShow_Rank(GC_HeroShow_Rank_Msg msg)
	{
		RankingDataCenter.OnHeroRankListReceived(msg);
	}
	
	public static void GC_EquipOrnamentsShow_Rank(GC_EquipOrnamentsShow_Rank_Msg msg)
	{
		RankingDataCenter.OnEquipOrnamentListReceived(msg);
	}
	
	public static void GC_Self_Rank(GC_Self_Rank_Msg msg)
	{	
		RankingDataCenter.OnCommonSelfRankDataReceived(msg);
	}
}
