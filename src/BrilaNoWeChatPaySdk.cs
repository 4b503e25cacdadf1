/*
 * Starts a WeChat payment by asking a payment server for a pay page and then opening it.
 * pxPlatformPayRMB builds the order URL and runs GetPayUrl as a coroutine on Main. GetPayUrl posts
 * the request, records the outcome in downloadStatus, waits one frame, and opens the returned text
 * as a URL on success. The instance is a lazily created singleton, so downloadStatus is shared by
 * all payments.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;
using UnityEngine;

    public class BrilaNoWeChatPaySdk
    {
        private static BrilaNoWeChatPaySdk _instance;
        /// <summary>
        /// Placeholders in order: title, fee in cents, para_id, app_id, bill number, notify URL.
        /// </summary>
        private const string OrderUrl ="http://pay.brilanokj.com:8080/zx_wxsm_pay/zx_wxsm_order.do?body={0}&total_fee={1}&para_id={2}&app_id={3}&order_no={4}&notify_url={5}&type=3";

        private const string para_id = "YOUR_BRILANO_PARA_ID";
        private const string app_id = "YOUR_BRILANO_WECHAT_APP_ID";

        private DownloadStatus downloadStatus;
       

        public static BrilaNoWeChatPaySdk GetInstance()
        {
            if (_instance == null)
            {
                _instance = new BrilaNoWeChatPaySdk();
            }
            return _instance;
        }

        public void pxPlatformPayRMB(int amount, string paramBillNo, string paramBillTitle, string paramRoleId, int zoneID, string productID, int awardYuanBao, int monthCard)
        {
            Debug.Log("brilano wechat pay "+amount+" "+paramBillNo+" "+paramBillTitle);

            // Example: amount 6 and bill "A1" give total_fee=600&order_no=A1; the title is
            // inserted as is.
            string url = string.Format(OrderUrl, paramBillTitle, (amount*100).ToString(), para_id, app_id, paramBillNo, DownloadManager.loginServerInfo + BrilaNoPayConfig.chargeMethod);

            Debug.Log("url : "+ url);

            // This class is not a MonoBehaviour, so it runs its coroutine through Main.
            Main.GetInstance().StartCoroutine(GetPayUrl(url));
        }

        public IEnumerator GetPayUrl(string url)
        {
            downloadStatus = DownloadStatus.DownloadBegin;

            string payUrl = null;

            // GetResponse blocks, so the whole request runs synchronously within the calling
            // frame, before the first yield.
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            request.Method = "POST";
            try
            {
                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    if (response != null)
                    {
                        using (Stream receiveStream = response.GetResponseStream())
                        {
                            if (receiveStream != null)
                            {
                                StreamReader readStream = new StreamReader(receiveStream, Encoding.UTF8);
                                // The entire response body is treated as the pay page URL.
                                payUrl = readStream.ReadToEnd();

                                Debug.Log("payurl : " + payUrl);

                                response.Close();
                                readStream.Close();

                                downloadStatus = DownloadStatus.DownloadEnd;
                            }
                            else
                            {
                                downloadStatus = DownloadStatus.DownloadFail;
                            }
                        }
                    }
                    else
                    {
                        downloadStatus = DownloadStatus.DownloadFail;
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                downloadStatus = DownloadStatus.DownloadFail;
            }

            // The yielded bool is not a yield instruction, so Unity resumes this coroutine on the
            // next frame.
            yield return !(downloadStatus == DownloadStatus.DownloadBegin);

            if (downloadStatus == DownloadStatus.DownloadEnd )
            {
                Application.OpenURL (payUrl);
            }
            else
            {
                Debug.Log ("download fail");
            }

            // Reached whether or not the pay page was opened.
            ForceInputPanel.ShowForceInputPanel(false, null, false, 0);
        }

        private enum DownloadStatus
        {
            DownloadBegin = 0,
            DownloadEnd = 1,
            DownloadFail = 2,
        }
    }
