/*
 * Handles system-level replies: reward popups, server time, horn send results and content, hero
 * equipment details and the login key. Several handlers are empty and ignore their messages. The
 * key reply initialises DataHelper before login authentication is reported as successful, and
 * RequestKey sends the request that starts this exchange.
 */
using UnityEngine;

public class SystemGCHandler
{
	public static void GC_Sys_Reward( GC_Sys_Reward_Msg msg )
	{
		if(msg.type == 3)	//3代表什么都不做（客户端自己弹奖励提示）
		{

		}
		else 
		{
			// Reward popups are suppressed while one-key picking runs; the grab result handler
			// clears the flag on statuses 14 and 15.
			if(UIOrnamentPickSuiPianPanel.isOneKeyPicking){
				return;
			}
			UIPanelManagerGlobal.GetInstance().OpenPanel("CommonRewardPanel", new object[] { msg.rewardList });
		}
	}

    public static void GC_System_Time( GC_System_Time_Msg msg )
	{
		SystemDataCenter.ServerTime( msg );
	}
	
	public static void GC_User_Unusual( GC_User_Unusual_Msg msg )
	{

	}
	
	public static void GC_Sys_Backstage( GC_Sys_Backstage_Msg msg )
	{

	}
	
	public static void GC_Sys_Exit( GC_Sys_Exit_Msg msg )
	{

	}

	public static void GC_Get_Equipment_Ornaments( GC_Get_Equipment_Ornaments_Msg msg )
	{
		// Equipment info is dropped when no HeroDetailedAttributePanel instance exists.
		if(HeroDetailedAttributePanel.instance!=null)
		{
			HeroDetailedAttributePanel.instance.InitEquipmentOrnament(msg.heroEquipInfoList);
		}
	}

	public static void GC_Send_WorldOut( GC_Send_WorldOut_Msg msg )
	{
		DynamicDataCenter.ReceiveData( EmDataType.UseHornSendResult, new object[] { msg });
	}

	public static void GC_WorldOut_Content( GC_WorldOut_Content_Msg msg )
	{
		// Content is stored in SystemDataCenter before it is posted, so listeners can read the
		// stored copy.
		SystemDataCenter.WorldOutContent(msg);
		DynamicDataCenter.ReceiveData( EmDataType.UseHornContent, new object[] { msg });
	}

	public static void GC_Modular_Switch( GC_Modular_Switch_Msg msg )
	{

	}

    public static void GC_Key( GC_Key_Msg msg )
    {
        DataHelper.Init(msg.b1, msg.pq, msg.e, msg.d, msg.optionalData);
		LoginManager.GetInstance().LoginAuthenSucc();
	}

	public static void RequestKey()
	{
		SystemCGMessage.CG_Key(true);
	}
}
