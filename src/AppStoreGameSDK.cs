/*
 * Lazily created plain-C# singleton that passes App Store purchase requests to
 * AppStoreCallBackMessage. SDKBuyProduct only records a pending order there; nothing completes
 * until the receipt result arrives through that component, which must already be awake.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class AppStoreGameSDK
{
    private static AppStoreGameSDK _instance;


    public static AppStoreGameSDK GetInstance()
    {
        if (_instance == null)
        {
            _instance = new AppStoreGameSDK();
        }
        return _instance;
    }

    public void SDKInitCharge()
    {
        Debug.Log("AppStoreGameSDK SDKInitCharge");

        StringBuilder strbld = new StringBuilder();

        // Appends the appstoreType of each charge template whose platform equals
        // DownloadManager.AppId and whose type is non-empty, each followed by '#'.
        List<ChargeTemplateVO> listdata = ChargeDataCenter.GetChargeStatusTempData();
        foreach (ChargeTemplateVO data in listdata)
        {
            if (data.platform == DownloadManager.AppId &&  (!string.IsNullOrEmpty(data.appstoreType)))
            {
                strbld.Append(data.appstoreType);
                strbld.Append("#");
            }
        }
    }

    public void SDKBuyProduct(string orderId, string amount, string productID)
    {
        AppStoreCallBackMessage.GetInstance().AddOrder(orderId, amount, productID);

    }


}
