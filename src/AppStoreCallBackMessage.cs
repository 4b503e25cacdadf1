/*
 * Keeps App Store purchases alive from the native purchase result until the game server accepts
 * them. AppStoreGameSDK.SDKBuyProduct records a pending order in memory. When
 * OnSendBuyProductSendResult gets "productId#receipt", the matching order is completed, saved
 * under a per-role PlayerPrefs key as an '@'-separated list, and posted to chargeAppstore.py. A
 * stored receipt is deleted only when the server answers APPSTORECHARGE_SUCC or
 * APPSTORECHARGE_CHARGEDATA_USED. After init succeeds, RestoreLastReceipt walks the stored list
 * from its last entry downward, one request at a time, and each server reply starts the next
 * request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Reached through GetInstance, which is set only in Awake, so this component must be awake in a
/// loaded scene before AppStoreGameSDK.SDKBuyProduct runs; before that GetInstance returns null.
/// </summary>
public class AppStoreCallBackMessage : MonoBehaviour
{
    /// <summary>
    /// The last instance whose Awake ran; unlike AppStoreGameSDK, it is never created on demand.
    /// </summary>
    private static AppStoreCallBackMessage _instance;

    /// <summary>
    /// 是真的充值  恢复历史数据无需显示货币币种 
    /// </summary>
    private bool isRealiyCharge;

    /// <summary>
    /// 数据列表
    /// </summary>
    private List<AppStoreOrderBean> orderList = new List<AppStoreOrderBean>();
    
    
    /// <summary>
    /// Position in the stored receipt list that RestoreLastReceipt sends next; it counts down, and
    /// any value below zero ends the walk. Example: with three stored receipts, init sets it to 2,
    /// entries 2, 1 and 0 are sent in turn, and it ends at -1.
    /// </summary>
    private int restoreLastReceiptIndex = 0;

    public static AppStoreCallBackMessage GetInstance()
    {
        return _instance;
    }

    void Awake()
    {
        _instance = this;
    }
 

    /// <summary>
    /// 清空所有缓存数据
    /// </summary>
    public void RemoveAllData()
    {
        // Clears only the in-memory pending orders; receipts already saved to PlayerPrefs stay.
        orderList.Clear();
    }

    public void AddOrder(string orderId, string amount, string productId)
    {
        AppStoreOrderBean orderBean = new AppStoreOrderBean(orderId, amount, productId);
        // Several pending orders for the same product are allowed; FindOrderByProductId matches
        // them in the order they were added.
        orderList.Add(orderBean);
    }
    
    /// <summary>
    /// Returns the first order for productId whose chargeDataStr is still null, so orders that
    /// already have a receipt are skipped; a null or empty list gives null.
    /// </summary>
    public AppStoreOrderBean FindOrderByProductId(string productId, List<AppStoreOrderBean> list)
    {
        if (list == null || list.Count == 0)
        {
            return null;
        }
        foreach (AppStoreOrderBean order in list)
        {
            if (productId == order.productId && order.chargeDataStr == null)
            {
                return order;
            }
        }
        return null;
    }
    
    public void OnAppStoreCallBack(string callbackMessage)
    {
     }
    
    public void OnAppStoreInitChargeSuccess(string callbackMessage)
    {
        Debug.Log("OnAppStoreInitChargeSuccess " + callbackMessage);
        // Closes the blocking input panel whether or not any receipts are waiting.
        ForceInputPanel.ShowForceInputPanel(false, null);
            
        // With no stored receipts the count is 0, the index becomes -1 and RestoreLastReceipt
        // returns at once.
        int receiptCount = GetReceiptCount();
        restoreLastReceiptIndex = receiptCount - 1 ;
        RestoreLastReceipt();
    }

    public void OnAppStoreInitChargeFail(string callbackMessage)
    {
        Debug.Log("OnAppStoreInitChargeFail " + callbackMessage);
            
        ForceInputPanel.ShowForceInputPanel(false, null);
     }
    
    
   
    

    /// <summary>
    /// 请求apple服务器成功
    /// </summary>
    /// <param name="callbackMessage"></param>

    public void OnSendBuyProductSendSuccess(string callbackMessage)
    {
        Debug.Log("OnSendBuyProductSendSuccess " + callbackMessage);
    }

    /// <summary>
    /// 请求apple服务器失败, 由于网络原因
    /// </summary>
    /// <param name="callbackMessage"></param>
    public void OnSendBuyProductSendFailed(string callbackMessage)
    {
        Debug.Log("OnSendBuyProductSendFailed " + callbackMessage);
        ForceInputPanel.ShowForceInputPanel(false, null);
    }

    /// <summary>
    ///  请求apple服务器完成, 可能成功或者失败，主要用于sendResuult请求为空, 用于关闭强选UI .
    /// </summary>
    /// <param name="callbackMessage"></param>
    public void OnSendBuyProductSendFinishFailed(string callbackMessage)
    {
        Debug.Log("OnSendBuyProductSendFinishFailed " + callbackMessage);
        ForceInputPanel.ShowForceInputPanel(false, null);
    }

    /// <summary>
    ///  请求apple服务器完成, 可能成功或者失败，主要用于sendResuult请求为空, 用于关闭强选UI .
    /// </summary>
    /// <param name="callbackMessage"></param>
    public void OnSendBuyProductSendFinish(string callbackMessage)
    {
        Debug.Log("OnSendBuyProductSendFinish " + callbackMessage);
    }

    public void OnSendBuyProductSendResult(string callbackMessage)
    {
        Debug.Log("OnSendBuyProductSendResult callbackMessage : " + callbackMessage);
        //付费成功   isRealiyCharge用于判断是否来自于真实充值的环境，如果为假，则可以忽略错误提示，否则会相同的充值成功的id每次恢复时，都弹出钱的信息
        isRealiyCharge = true;
        // Expected form is "productId#receipt", so neither part may contain '#'.
        string[] strArray = callbackMessage.Split('#');
        if (strArray.Length != 2)
        {
            Debug.LogError("OnSendBuyProductSendResult callbackMessager error " + callbackMessage);
        }
        string productId = strArray[0];
        string receiptStr = strArray[1];
        // Matched by product id, because the native message carries no order id.
        AppStoreOrderBean orderOrder = FindOrderByProductId(productId, this.orderList);

        // If no pending order matches, the receipt is neither stored nor sent.
        if (orderOrder != null)
        {
            // Once filled, the order leaves the in-memory list, and from here it lives on only as
            // its local receipt entry.
            orderOrder.chargeDataStr = receiptStr;
            //处理数据
            orderList.Remove(orderOrder);
            String receiptStrId = orderOrder.ToString();
            // Saved before the request, so a failed or interrupted upload can be sent again by the
            // restore walk on the next init.
            AddReceiptToLocal(receiptStrId);
            SendReceiptToServer(receiptStrId);
        }
    }


    public void SendReceiptToServer(string receipt)
    {
        // Expects "orderId#amount#receipt"; any other field count is logged and dropped with no
        // request.
        string[] strArray = receipt.Split('#');
        if (strArray.Length != 3)
        {
            Debug.Log("OnSendBuyProductSendResult strArray length : " + strArray.Length);
            return;
        }
        string orderId = strArray[0];
        string amount = strArray[1];
        string receiptData = strArray[2];

        // The upload runs as a coroutine on this component, so Unity stops it if the GameObject is
        // disabled or destroyed.
        StartCoroutine(SendCodeToServer(orderId, amount, receiptData));
    }

    /// <summary>
    /// Posts the three fields as a form to loginServerInfo + "chargeAppstore.py" and acts on the
    /// numeric code before the first '&amp;' of the reply.
    /// </summary>
    IEnumerator SendCodeToServer(string orderID, string amount, string receiptBase64)
    {
        StringBuilder strbld = new StringBuilder();
        //orderId = XXXX & amount = XXX & chargeData = XXXX
        strbld.AppendFormat("{0}chargeAppstore.py", DownloadManager.loginServerInfo);
        Debug.LogError("AppStore charge request : orderId " + orderID + " amount " + amount + " chargeDataBase64 " + receiptBase64);
        WWWForm form = new WWWForm();
        form.AddField("orderId", orderID);
        form.AddField("amount", amount);
        form.AddField("chargeData", receiptBase64);

        Debug.Log("WWWForm app store " + form.ToString());
        WWW www = new WWW(strbld.ToString(), form);
        yield return www;
        // The panel closes after every reply, whether the upload succeeded or failed.
        ForceInputPanel.ShowForceInputPanel(false, null);
        
        // On a transport error nothing is removed and RestoreLastReceipt is not called, so the
        // walk halts until the next init success starts it again.
        if (www.error != null)
        {
            Debug.LogError("AppStore charge 请求失败 : orderId " + orderID + " amount " + amount + " chargeDataBase64 " + receiptBase64);
        }
        else
        {
            Debug.Log("request ok : " + www.text);
            string[] returns = www.text.Split('&');

            // The first '&' field is parsed as an int and cast to EmErrorNotice.
            switch ((EmErrorNotice) int.Parse(returns[0]))
            {
                case EmErrorNotice.APPSTORECHARGE_SUCC:
                {
                    //充值成功 
                    Debug.LogError("AppStore charge success : orderId " + orderID + " amount " + amount + " chargeDataBase64 " +
                                   receiptBase64);

                    // An order id that is not numeric leaves orderId at 0, and 0 is still passed
                    // to RechargeManager.AddOrder.
                    long orderId = 0;
                    try
                    {
                        orderId = Convert.ToInt64(orderID);
                    }
                    catch (Exception)
                    {
                        
                    }
                    //移除本地保存的数据
                    RemoveReceiptToLocal(receiptBase64);
                    // The next stored receipt is sent before the order is reported to
                    // RechargeManager.
                    RestoreLastReceipt();

                    RechargeManager.GetInstance().AddOrder(orderId);
                    yield break;
                }
                //恢复使用过的购买id不提示
                case EmErrorNotice.APPSTORECHARGE_CHARGEDATA_USED:
                {
                    //充值的不进行提示，因为恢复使用了之前充值成功的数据
                
                    RemoveReceiptToLocal(receiptBase64);
                    RestoreLastReceipt();
                    yield break;
                }
                
            }
            // Any other code keeps the receipt stored. A notice, localized by the enum name,
            // appears only for a live purchase and never during a restore.
            if (isRealiyCharge)
            {
                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice) int.Parse(returns[0])).ToString()));
            }
            Debug.LogError("AppStore charge failed : orderId " + orderID + " amount " + amount + " returnCode " + returns[0] + " chargeDataBase64 " +
                     receiptBase64);
            // The walk moves on even though the failed receipt stays stored, so one init pass
            // tries each stored receipt at most once.
            RestoreLastReceipt();

        }

    }

    public void RestoreLastReceipt()
    {
        if (restoreLastReceiptIndex < 0)
        {
            return;
        }
        Debug.Log("RestoreLastReceipt");
        // The index is decremented before sending, so the call made from the reply reads the next
        // lower entry. Example: at index 1, entry 1 is sent and the index becomes 0; the reply
        // sends entry 0 and leaves -1; the next call returns.
        string lastReceipt = GetReceiptFormLocal((restoreLastReceiptIndex));
        restoreLastReceiptIndex -= 1;
        // A missing entry sends nothing, and the chain stops here, because only a server reply
        // calls this method again.
        if (!string.IsNullOrEmpty(lastReceipt))
        {
            // Marks the request as a restore, so a failure code shows no notice.
            isRealiyCharge = false;
            Debug.Log("RestoreLastReceipt after " + lastReceipt);

            SendReceiptToServer(lastReceipt);

        }

    }

    /// <summary>
    /// 获取KEY   前缀+角色key
    /// </summary>
    /// <returns></returns>
    public string GetReceiptTableKey()
    {
        // The prefix plus the current role key gives each role its own receipt list, so role data
        // must be loaded before any storage call.
        return "dickey" + RoleDataCenter.roleInfoData.roleInfoBean.roleKey;
    }

    /// <summary>
    /// Appends '@' after every value, the last one included: ["A","B"] gives "A@B@"; a null or
    /// empty list gives "".
    /// </summary>
    public string GetListValue(List<string> list)
    {
        if (list == null || list.Count == 0)
        {
            return string.Empty;
        }
        StringBuilder builder = new StringBuilder();
        foreach (string value in list)
        {
            builder.Append(value);
            builder.Append("@");
        }
        return builder.ToString();
    }

    public List<string> GetListFormValue(string valuedic)
    {
        // Splits on '@' and drops empty pieces, so "A@B@" and "A@B" both give ["A","B"], and a
        // value containing '@' would come back as two entries.
        string[]  datas = valuedic.Split('@');
        List<string > list = new List<string>();
        foreach (string value in datas)
        {
            if (!string.IsNullOrEmpty(value))
            {
                list.Add(value);
            }
        }
        return list;
    }

    public void AddReceiptToLocal(string receiptValue)
    {
        string dicKey = GetReceiptTableKey();
        string dicValue = PlayerPrefs.GetString(dicKey, string.Empty);
        // The first entry is stored bare, with no trailing '@'; later additions rewrite the whole
        // value through GetListValue.
        if (string.IsNullOrEmpty(dicValue))
        {
            PlayerPrefs.SetString(dicKey, receiptValue);

            Debug.Log(" AddReceiptToLocal dicValue " + receiptValue);
            // PlayerPrefs.Save writes the change to disk now instead of on quit.
            PlayerPrefs.Save();
        }
        else
        {
            List<string> list = GetListFormValue(dicValue);
            list.Add(receiptValue);
            string value = GetListValue(list);
            PlayerPrefs.SetString(dicKey, value);

            Debug.Log(" AddReceiptToLocal dicValue " + value);
            PlayerPrefs.Save();
        }
    }

    public void RemoveReceiptToLocal(string receiptData)
    {
        string dicKey = GetReceiptTableKey();
        string dicValue = PlayerPrefs.GetString(dicKey, string.Empty);
        Debug.Log(" RemoveReceiptToLocal " + dicValue);

        if (string.IsNullOrEmpty(dicValue))
        {
            return;
        }
        List<string> list = GetListFormValue(dicValue);
        // Runs backwards so that RemoveAt does not shift entries not yet visited. Example:
        // "1#6#R@2#6#S@" with receiptData "R" becomes "2#6#S@".
        for (int i = list.Count - 1; i >= 0; i--)
        {
            // A suffix match works because the receipt data is the last '#' field of each stored
            // entry.
            if (list[i].EndsWith( receiptData))
            {
                list.RemoveAt(i);
            }
        }
        string value = GetListValue(list);
        Debug.Log(" RemoveReceiptToLocal after " + value);
        // When every entry is removed, an empty string is stored, and all readers here treat that
        // as no receipts.
        PlayerPrefs.SetString(dicKey, value);
        PlayerPrefs.Save();
    }

    public string GetReceiptFormLocal(int index = 0)
    {
        if (index < 0)
        {
            return null;
        }
        string dicKey = GetReceiptTableKey();
        string dicValue = PlayerPrefs.GetString(dicKey, string.Empty);

        Debug.Log(" GetReceiptFormLocal " + dicValue);
        if (string.IsNullOrEmpty(dicValue))
        {
            return null;
        }
        List<string> list = GetListFormValue(dicValue);
        // An index past the end gives null, as do a negative index and empty storage.
        if (list.Count > index)
        {
            Debug.Log(" GetReceiptFormLocal after" + list[index]);
            return list[index];
        }
        return null;
    }

    /// <summary>
    /// Counts the non-empty '@' entries, so the number agrees with the indexes that
    /// GetReceiptFormLocal accepts.
    /// </summary>
    public int GetReceiptCount()
    {
        string dicKey = GetReceiptTableKey();
        string dicValue = PlayerPrefs.GetString(dicKey, string.Empty);

        Debug.Log(" GetReceiptFormLocal " + dicValue);
        if (string.IsNullOrEmpty(dicValue))
        {
            return 0;
        }

        List<string> list = GetListFormValue(dicValue);
        return list.Count;
    }
}
