/*
 * A reconnect prompt whose open flag and attempt count are static and shared. OpenReconnectPanel
 * opens it with a message, and Reconnect either retries or returns to login, then closes the
 * panel.
 */
using UnityEngine;

public class UIReconnectPanel : UIPanelCtrlBase
{
	public UILabel lblDes;
	public static bool panelIsOpen = false;
	public static int reconnectTimes = 0;
	protected override  void _OnOpen(params object[] obj) 
	{
		base._OnOpen(obj);
		if (obj != null &&
		    obj.Length > 0)
		{
			lblDes.text = (string)obj[0];	
		}
	}


	public void Reconnect()
	{
        // With 0, 1 or 2 attempts it resends and counts up; the fourth press finds 3, returns to
        // login and resets the count.
        if(reconnectTimes>=3)
        {
            Main.ReturnTOLogin();
            reconnectTimes = 0;
        }
        else
        {
		    NetService.ResendExceptionPackage();
            reconnectTimes++;
        }
		CloseClick();
		panelIsOpen = false;
	}

	public static void OpenReconnectPanel(string str)
	{
		UIPanelManagerGlobal.GetInstance().OpenPanel("ReconnectPanel", str);
		panelIsOpen = true;
	}
}
