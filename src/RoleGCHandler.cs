/*
 * Applies role-level server messages: request acknowledgements, role loading, base, resource and
 * battle updates, game entry, renaming, account binding, hero lineups and first login. Most calls
 * forward data to RoleDataCenter, and a few also trigger follow-up requests or UI. setGameInfo
 * receives 1 on first login and 2 on game entry, after the optional special-shop request.
 */
using UnityEngine;

public class RoleGCHandler 
{
    public static void GC_Aync_Request(GC_Aync_Request_Msg msg)
    {
        // Removes the request bean matching this message from NetService's list.
        NetService.RemoveRequestBeanFromList(msg);
    }

	public static void GC_Loading_Role(GC_Loading_Role_Msg msg)
	{
		RoleDataCenter.SetRoleInfo(msg);

        // For platform type 9 only, an extra SDK call runs before setup info is requested.
        if (Main.platformType == 9)
        {
			TencentGameSdk.buDanRequire(); 
        }
        SetUpInfoManager.GetInstance().RequestSetupInfo();
	}

	public static void GC_Update_Role(GC_Update_Role_Msg msg)
	{
		RoleDataCenter.UpdataRoleBaseMsg(msg);
		// Runs after the role base update, so the shop refresh sees the new values.
		ShopDataCenter.RefreshAllShopData();
	}
	
	public static void GC_Update_RoleRes(GC_Update_RoleRes_Msg msg)
	{
		RoleDataCenter.UpdataRoleResourceMsg(msg);
	}

	public static void GC_Update_RoleWar(GC_Update_RoleWar_Msg msg)
	{
		RoleDataCenter.UpdataRoleBattleMsg(msg);
	}
	
	public static void GC_Enter_Game(GC_Enter_Game_Msg msg)
	{
		Main.EnterGame();

		// The special-price shop is requested only when that function is already open; type 1
		// equals SpecialPriceShopGCHandler.NormalSpecialShop.
		if(RoleDataCenter.IsFunctionOpened(EmFunctionOpenID.SpecialPriceShop))
		{
			SpecialPriceShopCGMessage.CG_Show_SpecialPriceShop(1, false);
		}

        RoleDataCenter.setGameInfo(2);

        BeginnersGuideLogic.IsGuideResetToBeginOnRelogin();
	}

    public static void GC_ReFreshname(GC_ReFreshname_Msg msg)
    {
		UIPanelManagerGlobal.GetInstance().OpenPanel("RenamePanel", new object[] { msg.name });
    }

    public static void GC_Rename(GC_Rename_Msg msg)
    {
        // If no rename panel controller exists, the returned name is not applied here.
        UIRenamePanel renameCtrl = UIPanelManagerGlobal.GetInstance().GetPanelCtrl<UIRenamePanel>("RenamePanel");
        if (renameCtrl != null)
        {
			renameCtrl.RenameOK(msg.name);	
        }
    }

    public static void GC_Role_Bind(GC_Role_Bind_Msg msg)
    {
        RoleDataCenter.OnBindAccountOK();
		// TryGetPanel may return null, hence the null check before isUIActive is read.
		UIPanelCtrlBase baCtrol = UIPanelManagerGlobal.GetInstance().TryGetPanel("BindAccountRegistpanel");
       
		if( baCtrol != null && baCtrol.isUIActive )
		{
            baCtrol.CloseClick();
		}
    }

    public static void GC_Role_PveHero(GC_Role_PveHero_Msg msg)
    {
        RoleDataCenter.RefreshRolePveHero(msg);
    }

    public static void GC_Role_PvpHero(GC_Role_PvpHero_Msg msg)
    {
        RoleDataCenter.RefreshRolePvpHero(msg);
    }

    public static void GC_Change_HeadIcon(GC_Change_HeadIcon_Msg msg)
    {
    }

	public static void GC_FirstLogin(GC_FirstLogin_Msg msg)
	{
        // Sets game info 1, then calls the role-creation hook.
        RoleDataCenter.setGameInfo(1);
		ReyunUtil.CreateRole();
	}
}
