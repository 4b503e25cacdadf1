/*
 * Lets the player redeem a code. Opening records the panel in the static instance and sets a role
 * texture. The exchange button sends a non-empty code through CdkCGMessage, and CDKError shows a
 * localized tip picked by the code in the reply.
 */
using UnityEngine;
using FengBao_DynamicData;
using FengBao_StaticData;

public class CDKPanel : UIPanelCtrlBase
{
    public static CDKPanel instance;

    public UIInput inputExchange;


    public UITextureCtrl roleImage;


    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        base._OnOpen();

        if(roleImage!=null)
        {
            roleImage.SetTexture(9000038);
        }
     }

    public void OnButtonExchange()
    {
        if (inputExchange != null && inputExchange.value != string.Empty)
        {//兑换码个数验证
            CdkCGMessage.CG_Draw_Cdk(inputExchange.value);
        }
        else
        {
            //兑换码为空
            UIPopTipsManager.PopText(StormLocalization.Get("CDKError" + 2),true,"ffffff");
        }
    }
    //接收错误 提示
    public void CDKError(GC_Draw_Cdk_Msg msg)
    {
        // The reply's cdkCode is appended to "CDKError", so a code of 3 shows the text under key
        // CDKError3.
        string str = StormLocalization.Get("CDKError" + msg.cdkCode);
        UIPopTipsManager.PopText(str,true,"ffffff");
    }

    public void OnCloseButton(){
        inputExchange.value=string.Empty;
        CloseClick();
    }

}
