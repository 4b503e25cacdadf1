/*
 * Tracks payment orders from creation to server confirmation. Recharge requests an order number
 * from the login server, queues it in orderNumLst and hands it to a payment SDK. A success
 * callback (OnBuySuccess, OnVerifyingUpdate or the parameterless AddOrder) moves the oldest queued
 * number into three dictionaries keyed by order number. While any order is pending, Update polls
 * the server with every pending number about every half second. An order leaves the dictionaries
 * when UpdateOrderStatus sees status 1 for it, or after its twentieth poll.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class RechargeManager : MonoBehaviour
{
	private const float CHECK_ORDER_STATUS_INTERVAL = 0.5f;

	/// <summary>
	/// Polls per order before it is dropped; UpdateSendTimes uses the literal 20, so at about 0.5 s
	/// per poll an unconfirmed order is given up after roughly ten seconds.
	/// </summary>
	private const int RESEND_ORDER_TIMES_INTERVAL = 20;

	private static RechargeManager instance;

	/// <summary>
	/// Queue of order numbers from the order server that are not yet being polled, oldest first;
	/// Recharge creates it lazily, so it is null before the first successful order request.
	/// </summary>
	public LinkedList<int> orderNumLst;

	/// <summary>
	/// Poll count per pending order; the three dictionaries always share the same keys, since
	/// AddOrder adds to all three and both removal paths remove from all three.
	/// </summary>
	private Dictionary<long, int> orderSendTimesDic;

	private Dictionary<long, ChargeStateInfo> ordersDic;

	private Dictionary<long, ChargeNoInfo> chargeNoDic;

	private float curTime;

	public static RechargeManager GetInstance()
	{
		return RechargeManager.instance;
	}

	private void Awake()
	{
		RechargeManager.instance = this;
		this.orderSendTimesDic = new Dictionary<long, int>();
		this.ordersDic = new Dictionary<long, ChargeStateInfo>();
		this.chargeNoDic = new Dictionary<long, ChargeNoInfo>();
	}

	private void Update()
	{
		this.curTime += Time.deltaTime;
		// curTime is reset only when a poll is sent, so with nothing pending the check runs every
		// frame and returns at once; a new order is polled immediately by AddOrder.
		if (this.curTime >= 0.5f)
		{
			this.CheckChargesStatus();
		}
	}

	private void CheckChargesStatus()
	{
		if (this.ordersDic != null && this.chargeNoDic != null && this.ordersDic.Count > 0 && this.chargeNoDic.Count > 0)
		{
			this.curTime = 0f;
			List<ChargeNoInfo> list = new List<ChargeNoInfo>();
			list.AddRange(this.chargeNoDic.Values);
			// One request carries every pending order number, copied into a new list.
			ChargeCGMessage.CG_Check_Charge_Status(list, true);
			this.UpdateSendTimes();
		}
	}

	private void OnVerifyingUpdate(string result)
	{
		TDDebug.LogXcode("OnVerifyingUpdate:" + result);
		if (RechargeManager.GetInstance().orderNumLst != null && RechargeManager.GetInstance().orderNumLst.Count > 0)
		{
			int order = RechargeManager.GetInstance().orderNumLst.First.Value;
			RechargeManager.GetInstance().orderNumLst.RemoveFirst();
			this.AddOrder((long)order);
		}
	}

	/// <summary>
	/// Counts one poll for each pending order, then drops every order that has reached 20 from all
	/// three dictionaries; the keys are collected first because a Dictionary cannot be changed
	/// while its keys are enumerated.
	/// </summary>
	private void UpdateSendTimes()
	{
		List<long> list = new List<long>();
		foreach (long key in this.chargeNoDic.Keys)
		{
			// Example: AddOrder's immediate poll sets a new order to 1, and the order is removed
			// on the poll that brings it to 20.
			this.orderSendTimesDic[key]++;
		}
		foreach (long current in this.orderSendTimesDic.Keys)
		{
			if (this.orderSendTimesDic[current] >= 20)
			{
				list.Add(current);
			}
		}
		foreach (long current2 in list)
		{
			this.orderSendTimesDic.Remove(current2);
			this.ordersDic.Remove(current2);
			this.chargeNoDic.Remove(current2);
		}
	}

	/// <summary>
	/// Orders reported with status 1 stop being tracked; other statuses and unknown numbers change
	/// nothing, so polling continues.
	/// </summary>
	public void UpdateOrderStatus(List<ChargeStateInfo> ods)
	{
		foreach (ChargeStateInfo current in ods)
		{
			if (this.ordersDic.ContainsKey(current.chargeNo))
			{
				if (this.chargeNoDic.ContainsKey(current.chargeNo) && current.status == 1)
				{
					this.ordersDic.Remove(current.chargeNo);
					this.chargeNoDic.Remove(current.chargeNo);
					this.orderSendTimesDic.Remove(current.chargeNo);
				}
			}
		}
	}

	/// <summary>
	/// Reports charge info, moves the oldest queued order number into polling, and opens
	/// GuestBindNoticeInGame when LoginManager.isYKLogin is set.
	/// </summary>
	public void OnBuySuccess(string result)
	{
		TDDebug.LogXcode("OnBuySuccess:" + result);
		ChargeCGMessage.CG_Charge_Info(true);
		TDDebug.LogXcode("OnVerifyingUpdate:" + result);
		if (RechargeManager.GetInstance().orderNumLst != null && RechargeManager.GetInstance().orderNumLst.Count > 0)
		{
			int order = RechargeManager.GetInstance().orderNumLst.First.Value;
			RechargeManager.GetInstance().orderNumLst.RemoveFirst();
			this.AddOrder((long)order);
		}
		if (LoginManager.isYKLogin)
		{
			UIPanelManagerGlobal.GetInstance().OpenPanel("GuestBindNoticeInGame", new object[0]);
		}
	}

	/// <summary>
	/// Adds the oldest order number still waiting in orderNumLst, if any.
	/// </summary>
	public void AddOrder()
	{
		if (this.orderNumLst != null && this.orderNumLst.Count > 0)
		{
			int order = this.orderNumLst.First.Value;
			this.orderNumLst.RemoveFirst();
			this.AddOrder((long)order);
		}
	}

	/// <summary>
	/// Starts tracking with status 0 and poll count 0, then polls at once; Dictionary.Add throws if
	/// the number is already pending.
	/// </summary>
	public void AddOrder(long order)
	{
		ChargeStateInfo chargeStateInfo = new ChargeStateInfo();
		chargeStateInfo.chargeNo = order;
		chargeStateInfo.status = 0;
		this.ordersDic.Add(order, chargeStateInfo);
		ChargeNoInfo chargeNoInfo = new ChargeNoInfo();
		chargeNoInfo.chargeNo = order;
		this.chargeNoDic.Add(order, chargeNoInfo);
		this.orderSendTimesDic.Add(order, 0);
		this.CheckChargesStatus();
	}

	/// <summary>
	/// Goes straight to SDKRecharge when GM check 10001 or 10002 returns true; otherwise JuHePanel
	/// opens with the template.
	/// </summary>
	public void BuyItemFromRecharge(ChargeTemplateVO chargeTemp)
	{
		if (FunctionOpenMgr.CheckFunctionOffByGM(10001))
		{
			this.SDKRecharge(chargeTemp);
		}
		else
		{
			if (FunctionOpenMgr.CheckFunctionOffByGM(10002))
			{
				this.SDKRecharge(chargeTemp);
			}
			else
			{
				JuheChoosePanel juheChoosePanel = UIPanelManagerGlobal.GetInstance().OpenPanel("JuHePanel", new object[0]) as JuheChoosePanel;
				juheChoosePanel.SetChargeTmpl(chargeTemp);
			}
		}
	}

	public void SDKRecharge(ChargeTemplateVO chargeTemp)
	{
		// Without a current controller, any platform type other than 8 ignores the request.
		if (PlatformManager.GetInstance().GetCurrentPlatformController() != null || Main.platformType == 8)
		{
			base.StartCoroutine(this.Recharge(chargeTemp));
		}
	}

	public IEnumerator Recharge(ChargeTemplateVO chargeTemp)
	{
		float closeforcure = 0f;
		string sdkUin;
		if (Main.platformType == 8)
		{
			sdkUin = string.Empty;
		}
		else
		{
			BasePlatform plat = PlatformManager.GetInstance().GetCurrentPlatformController();
			sdkUin = plat.UIN;
			if (Main.platformType == 24)
			{
				closeforcure = 3f;
			}
		}
		// On the success path the panel stays up after this coroutine ends; only request and order
		// errors hide it here.
		ForceInputPanel.ShowForceInputPanel(true, StormLocalization.Get("Call_Platform_Charge"), false, closeforcure);
		string passportId = LoginManager.GetInstance().userID;
		string humanId = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
		string productId = chargeTemp.appstoreType;
		string appId = DownloadManager.isNormalRecharge ? DownloadManager.AppId : UITempRechargePanel.TempAppId;
		string serverId = LoginManager.GetEffectServerInfo().serverID.ToString();
		// safeMd5 signs the six values concatenated in query order, with no separators and a fixed
		// salt last.
		string md5Src = string.Concat(new string[]
		{
			passportId,
			humanId,
			sdkUin,
			productId,
			appId,
			serverId,
			"YOUR_SIGN_SALT"
		});
		string md5Str = MUtils.Get16Md5Str(md5Src).ToUpper();
		StringBuilder strbld = new StringBuilder();
		strbld.Append(DownloadManager.loginServerInfo);
		strbld.Append("chargeOrderServlet.py");
		strbld.Append("?");
		strbld.AppendFormat("{0}={1}&", "passportId", passportId);
		strbld.AppendFormat("{0}={1}&", "humanId", humanId);
		strbld.AppendFormat("{0}={1}&", "sdkUin", sdkUin);
		strbld.AppendFormat("{0}={1}&", "productId", productId);
		strbld.AppendFormat("{0}={1}&", "appId", appId);
		strbld.AppendFormat("{0}={1}&", "serverId", serverId);
		strbld.AppendFormat("{0}={1}&", "gameCode", "1");
		strbld.AppendFormat("{0}={1}", "safeMd5", md5Str);
		Debug.Log("Pay Request:" + strbld.ToString());
		WWW www = new WWW(strbld.ToString());
		yield return www;
		if (www.error != null)
		{
			Debug.LogError("request pay order error,error is:" + www.error);
			ForceInputPanel.ShowForceInputPanel(false, null, false, 0f);
		}
		else
		{
			Debug.Log("request pay order ok:" + www.text);
			// The reply is CODE&ORDER: int.Parse throws on a non-numeric code, and returns[1] must
			// exist on success.
			string[] returns = www.text.Split(new char[]
			{
				'&'
			});
			EmPayOrderReturnCode code = (EmPayOrderReturnCode)int.Parse(returns[0]);
			if (code != EmPayOrderReturnCode.CHARGEORDER_SUCC)
			{
				ForceInputPanel.ShowForceInputPanel(false, null, false, 0f);
				MUtils.ShowNotice(StormLocalization.Get(((EmPayOrderReturnCode)int.Parse(returns[0])).ToString()), null, string.Empty, string.Empty, string.Empty, string.Empty);
			}
			else
			{
				string orderNum = returns[1];
				ReyunUtil.StartPayment(orderNum, chargeTemp.chargeRmb);
				if (this.orderNumLst == null)
				{
					this.orderNumLst = new LinkedList<int>();
				}
				// The number is queued before payment starts, so a later success callback can move
				// it into polling.
				this.orderNumLst.AddLast(int.Parse(orderNum));
				int rmbOrYuanBao = (int)chargeTemp.chargeRmb;
				// Platform type 8 chooses among several payment SDKs; all others pay through the
				// current controller.
				if (Main.platformType == 8)
				{
					// Templates for the temporary recharge app id use BrilaNoWeChatPaySdk unless
					// check 20000 returns true, in which case nothing is started.
					if (chargeTemp.platform == UITempRechargePanel.TempAppId)
					{
						if (!FunctionOpenMgr.CheckFunctionOffByGM(20000))
						{
							BrilaNoWeChatPaySdk.GetInstance().pxPlatformPayRMB(rmbOrYuanBao, orderNum, StormLocalization.Get(chargeTemp.nameLangId), RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString(), LoginManager.GetEffectServerInfo().serverID, productId, chargeTemp.awardNum, chargeTemp.isMonthCard);
						}
					}
					else
					{
						// Otherwise check 10001 true picks AppStoreGameSDK, check 10002 true picks
						// JuheIosSdk, and with both false JuheChoosePanel.isChooseJuhe decides.
						if (!FunctionOpenMgr.CheckFunctionOffByGM(10001))
						{
							if (!FunctionOpenMgr.CheckFunctionOffByGM(10002))
							{
								if (JuheChoosePanel.isChooseJuhe)
								{
									JuheIosSdk.GetInstance().SDKBuyProduct(rmbOrYuanBao, orderNum, StormLocalization.Get(chargeTemp.nameLangId), RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString(), LoginManager.GetEffectServerInfo().serverID, productId, chargeTemp.awardNum, chargeTemp.isMonthCard);
								}
								else
								{
									AppStoreGameSDK.GetInstance().SDKBuyProduct(orderNum, chargeTemp.chargeRmb.ToString(), chargeTemp.appstoreType);
								}
							}
							else
							{
								JuheIosSdk.GetInstance().SDKBuyProduct(rmbOrYuanBao, orderNum, StormLocalization.Get(chargeTemp.nameLangId), RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString(), LoginManager.GetEffectServerInfo().serverID, productId, chargeTemp.awardNum, chargeTemp.isMonthCard);
							}
						}
						else
						{
							AppStoreGameSDK.GetInstance().SDKBuyProduct(orderNum, chargeTemp.chargeRmb.ToString(), chargeTemp.appstoreType);
						}
					}
				}
				else
				{
					PlatformManager.GetInstance().GetCurrentPlatformController().pxPlatformPayRMB(rmbOrYuanBao, orderNum, StormLocalization.Get(chargeTemp.nameLangId), RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString(), LoginManager.GetEffectServerInfo().serverID, productId, chargeTemp.awardNum, chargeTemp.isMonthCard);
				}
			}
		}
		yield break;
	}
}
