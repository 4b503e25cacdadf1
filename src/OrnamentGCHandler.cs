/*
 * Receives ornament and ornament-chip data, upgrade replies and grab results from the server and
 * sends them on to OrnamentDataCenter, open panels or sound playback. Chip and bag updates refresh
 * red points only after the data center has been updated, so the checks see the new counts. Grab
 * messages branch on the static autoStep and isOneKeyPicking fields of UIOrnamentPickSuiPianPanel.
 * During an auto-grab sequence, role lists and successful results go to that panel's static
 * setters instead of the pick panel or a result popup.
 */
using UnityEngine;

public class OrnamentGCHandler
{
	public static void GC_Get_OrnamentsChipInfo_List( GC_Get_OrnamentsChipInfo_List_Msg msg )
	{
		OrnamentDataCenter.SetOrnamentChipsData(msg);
	}
	
	public static void GC_Get_OrnamentsInfo_List( GC_Get_OrnamentsInfo_List_Msg msg )
	{
		OrnamentDataCenter.SetOrnamentInBag(msg);
	}
	
	public static void GC_UpDate_OrnamentsChipInfo_List( GC_UpDate_OrnamentsChipInfo_List_Msg msg )
	{
		OrnamentDataCenter.UpdateOrnamentChipsData(msg);
		// Re-checked after the update so the composite red point matches the new chip data.
		RedPointManager.GetInstance().OrnementCanComposite ();
	}
	
	public static void GC_UpDate_OrnamentsInfo_List( GC_UpDate_OrnamentsInfo_List_Msg msg )
	{
		OrnamentDataCenter.UpdateOrnamentInBag(msg);
		RedPointManager.GetInstance().OrnementCanComposite ();
		
		// A bag change also re-runs the hero equipment red-point check, after the composite check.
		RedPointManager.GetInstance().HeroHasStrongEquip();
	}
	
	public static void GC_Dress_Ornaments( GC_Dress_Ornaments_Msg msg )
	{
	}
	
	public static void GC_Unsnatch_Ornaments( GC_Unsnatch_Ornaments_Msg msg )
	{
	}

	public static void GC_Streng_Ornaments( GC_Streng_Ornaments_Msg msg )
	{
        // GetPanelCtrl can return null when the panel is not open, so the success display is
        // conditional while the input call below runs in every case.
        OrnamentStrengthAndRefiningPanel ospPanel = UIPanelManagerMainCity.GetInstance().GetPanelCtrl<OrnamentStrengthAndRefiningPanel>( "OrnamentStrengthAndRefiningPanel" );
        if ( ospPanel != null )
        {
            ospPanel.strengthPanel.StrengthSuccess();
        }
		// Hides the force-input panel (first argument false), as the compose reply also does.
		ForceInputPanel.ShowForceInputPanel(false, null, false, 0);
	}
	
	public static void GC_Refine_Ornaments( GC_Refine_Ornaments_Msg msg )
	{
		AudioMgr.PlaySound(200007);
	}
	
	public static void GC_Compose_Ornaments( GC_Compose_Ornaments_Msg msg )
	{
		AudioMgr.PlaySound(200008);
		ForceInputPanel.ShowForceInputPanel(false, null, false, 0);
	}

    public static void GC_Grab_RoleInfoList(GC_Grab_RoleInfoList_Msg msg)
    {
		// While autoStep is 2 the list feeds the auto-grab flow and the method returns early, so
		// the manual pick panel never sees it.
		if (UIOrnamentPickSuiPianPanel.autoStep == 2) 
		{
			UIOrnamentPickSuiPianPanel.SetAutoGrabRoleInfoList (msg);
			return;
		}

		// If the pick panel is not open, the role list is discarded.
		UIOrnamentPickPanel ovpPanel = UIPanelManagerMainCity.GetInstance().GetPanelCtrl<UIOrnamentPickPanel>("OrnamentPickPanel");
		if (ovpPanel != null)
        {
			ovpPanel.pickChoosePlayerPanel.UpdateGridUI(msg);
		}
	}

    public static void GC_Grab_Result(GC_Grab_Result_Msg msg)
    {
		if (msg.status == 11)   //抢夺成功
		{
			// In auto step 3 the success result goes to the auto flow instead of opening the
			// result panel.
			if (UIOrnamentPickSuiPianPanel.autoStep == 3) 
			{
				UIOrnamentPickSuiPianPanel.SetAutoGrabResult (msg);
			} else {
				UIPanelManagerMainCity.GetInstance().OpenPanel("OrnamentQiangDuoResultpanel", new object[] { msg });
			}


		}
		else if (msg.status == 15 || msg.status == 14)
        {
			// Statuses 14 and 15 end one-key picking; clearing the flag first also lets
			// GC_Sys_Reward open reward popups again.
			UIOrnamentPickSuiPianPanel.isOneKeyPicking = false;
			// TryGetPanel may return null, so it is checked before GetPanel reads isUIActive; an
			// active reward popup is closed before the result panel opens with a second argument
			// false.
			if (UIPanelManagerGlobal.GetInstance().TryGetPanel("CommonRewardPanel")!=null&&UIPanelManagerGlobal.GetInstance().GetPanel("CommonRewardPanel", false).isUIActive)
			{
				UIPanelManagerGlobal.GetInstance().ClosePanel("CommonRewardPanel", false);
			}
			//碎片一键抢夺
			UIPanelManagerMainCity.GetInstance().OpenPanel("OrnamentQiangDuoResultpanel", new object[] { msg,false });
		}
		else   //抢夺有推送
		{
			// Every other status is stored as the latest PVP battle result before any panel
			// handling.
			PvpDataCenter.pvpBattleResult = msg;
			
            // With IsInTower and pvpSkipPlay both true, storing the result is the only effect.
            if (Main.IsInTower() && Main.pvpSkipPlay)
            {
                //扫荡不能关掉
            } 
            else if (msg.status == 13 || msg.status == 12)
            {
                // TryGetPanel plus the as cast gives null when the panel is missing or of another
                // type, and statuses 12 and 13 are then dropped.
                UIOrnamentPickPanel ovpPanel = (UIPanelManagerMainCity.GetInstance().TryGetPanel("OrnamentPickPanel")) as UIOrnamentPickPanel;
                if (ovpPanel != null)
                {
                    ovpPanel.pickChoosePlayerPanel.ShowQiangDuoResult(msg);
                }
            }
		}
	}
}
