/*
 * Runs in-app purchases and polls the server until each paid order is confirmed. SDKRecharge
 * either sends a direct charge or starts Recharge, which requests an order id, reads the
 * "code&value" reply, queues the order number in orderNumLst and hands the bill number to
 * PlatformManager.Recharge. When payment succeeds, OnBuySuccess takes the newest queued number and
 * AddOrder puts it into three dictionaries keyed by that number. Update then sends all pending
 * numbers every 0.5 s until UpdateOrderStatus reports status 1 or the order has been sent 50
 * times. One instance is reached through GetInstance, set in Awake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RechargeManager : MonoBehaviour {

	//直接充值测试开关，自己慎用
	public static bool RechargeDirectly = false;
	/// <summary>
	/// Order numbers from successful order requests; added at the end and taken from the end, so
	/// the newest is used first. It stays null until the first order.
	/// </summary>
	public LinkedList<int> orderNumLst = null ;


	private static RechargeManager instance = null;
	private const float CHECK_ORDER_STATUS_INTERVAL = 0.5f;
	/// <summary>
	/// A pending order is dropped after 50 polls; at one poll per 0.5 s that is about 25 s.
	/// </summary>
	private const int RESEND_ORDER_TIMES_INTERVAL = 50;

	/// <summary>
	/// The three dictionaries hold the same keys: AddOrder adds to all three and every removal
	/// clears all three.
	/// </summary>
	private Dictionary<long, int> orderSendTimesDic = null;
	private Dictionary<long, ChargeStateInfo> ordersDic = null;
    private Dictionary<long, ChargeNoInfo> chargeNoDic = null;
	private float curTime = 0f;



	void Awake()
	{
		// The last RechargeManager to wake becomes the static instance.
		instance = this;
		orderSendTimesDic = new Dictionary<long, int>();
		ordersDic = new Dictionary<long, ChargeStateInfo>();
		chargeNoDic = new Dictionary<long, ChargeNoInfo>();
	}

	void Update()
	{
		curTime += Time.deltaTime;
		// While no order is pending curTime is not reset, so the check runs every frame and
		// returns at once.
		if (curTime >= CHECK_ORDER_STATUS_INTERVAL)
		{
			CheckChargesStatus();
		}
	}

	public static RechargeManager GetInstance()
	{
		return instance;
	}

	void CheckChargesStatus()
	{
		if (ordersDic != null && chargeNoDic != null && ordersDic.Count > 0 && chargeNoDic.Count > 0)
		{
			curTime = 0f;
			List<ChargeNoInfo> list = new List<ChargeNoInfo>();
			list.AddRange(chargeNoDic.Values);
	        // Every pending charge number goes out in one status message per poll.
	        ChargeCGMessage.CG_Check_Charge_Status(list);
			UpdateSendTimes();
		}
	}

	void OnVerifyingUpdate(string result)
	{
		TDDebug.LogXcode("OnVerifyingUpdate:"+result);

		if(GetInstance().orderNumLst!=null && GetInstance().orderNumLst.Count>0)
		{
			// The newest order number is taken and widened to the long key used by the
			// dictionaries.
			int orderNum = GetInstance().orderNumLst.Last.Value;
			GetInstance().orderNumLst.RemoveLast();
			AddOrder(orderNum);
		}
		
	}

	void UpdateSendTimes()
	{
		List<long> lst = new List<long>();

		foreach (long key in chargeNoDic.Keys)
		{
			// The indexer increment needs the key in orderSendTimesDic, which holds because
			// AddOrder adds all three entries together.
			orderSendTimesDic[key]++;
		}

		// Expired keys are gathered first, because removing from a Dictionary while enumerating it
		// throws.
		foreach (long key in orderSendTimesDic.Keys)
		{
			// For example, AddOrder's own check gives a count of 1, and 49 more polls bring it to
			// 50, which removes the order.
			if (orderSendTimesDic[key] >= RESEND_ORDER_TIMES_INTERVAL)
			{
				lst.Add(key);
			}
		}

		foreach (long num in lst)
		{
			orderSendTimesDic.Remove(num);
			ordersDic.Remove(num);
			chargeNoDic.Remove(num);
		}
	}

	public void UpdateOrderStatus(List<ChargeStateInfo> ods)
	{
		foreach (ChargeStateInfo chargeStateInfo in ods)
		{
			// Only pending orders reported with status 1 are removed; other statuses stay and keep
			// being polled, and unknown numbers are ignored.
			if (ordersDic.ContainsKey(chargeStateInfo.chargeNo) && chargeNoDic.ContainsKey(chargeStateInfo.chargeNo) && chargeStateInfo.status == 1)
			{
				ordersDic.Remove(chargeStateInfo.chargeNo);
	            chargeNoDic.Remove(chargeStateInfo.chargeNo);
				orderSendTimesDic.Remove(chargeStateInfo.chargeNo);
			}
		}
	}

	public void OnBuySuccess(string result)
	{
		TDDebug.LogXcode("OnBuySuccess:"+result);
		// Charge info is requested first, then the newest order is moved into polling, then the
		// guest bind panel and analytics follow.
		ChargeCGMessage.CG_Charge_Info();
		TDDebug.LogXcode("OnVerifyingUpdate:"+result);

		if(GetInstance().orderNumLst!=null && GetInstance().orderNumLst.Count>0)
		{
			int orderNum = GetInstance().orderNumLst.Last.Value;
			GetInstance().orderNumLst.RemoveLast();
			AddOrder(orderNum);
		}

		if(LevelManagerLogin.isYKLogin)
		{
			UIPanelManagerGlobal.instance.OpenPanel("Global/GuestBindNoticeInGame", new object[0]);
		}
		//记录dataeye 充值
		DataEyeUtil.GetInstance().DataEyePay();

        AdjustUtil.GetInstance().TrackRevenue();
	}

	public void AddOrder(long order)
	{
		ChargeStateInfo chargeStateInfo = new ChargeStateInfo ();
		chargeStateInfo.chargeNo = order;
		chargeStateInfo.status = 0;
		// Dictionary.Add throws ArgumentException if this number is already pending, and the steps
		// below do not run.
		ordersDic.Add(order, chargeStateInfo);

        ChargeNoInfo chargeNoInfo = new ChargeNoInfo();
        chargeNoInfo.chargeNo = order;
        chargeNoDic.Add(order, chargeNoInfo);

		orderSendTimesDic.Add(order, 0);
		
		// Polls at once; this counts as the order's first send.
		CheckChargesStatus();
	}
	

	//开始SDK充值
	public void SDKRecharge(ChargeTemplateVO chargeTemp)
	{
		bool isRechargeDirectly = false;
		isRechargeDirectly = RechargeDirectly;
		if (isRechargeDirectly)
		{
			UIPopTipsManager.PopText("直充通道。。。", true, "ffffff");
			Debug.LogError("直冲已开启");
			ChargeCGMessage.CG_Charge_Direct(chargeTemp.ID);
			return;
		}
		Debug.Log("Start SDK Recharge");
		// The coroutine runs on this MonoBehaviour, so it stops if the object is disabled or
		// destroyed.
		StartCoroutine (Recharge(chargeTemp));		
	}

	public string GetRequestOrdIDURL(ChargeTemplateVO chargeTemp)
	{
		//获取UIN
		string sdkUin = PlatformManager.GetSDKUin();
		Debug.Log("sdkUin +" + sdkUin);

		//获取passportId
		string passportId = LevelManagerLogin.userID;
		Debug.Log("passportId +" + passportId);

		//humanId
		string humanId = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
		Debug.Log("humanId +" + humanId);

		//productId
		string productId = chargeTemp.appstoreType;
		Debug.Log("productId +" + productId);
		
		//appId
		string appId = DownloadManager.AppId;
		Debug.Log("appId +" + appId);
		
		//serverId
		string serverId = LevelManagerLogin.GetEffectServerInfo().serverID.ToString();
		Debug.Log("serverId +" + serverId);
		
		// md5Str
		string md5Str = MUtils.Get16Md5Str(passportId + humanId + sdkUin + productId + appId + serverId + "YOUR_SECURITY_KEY").ToUpper(); 
		Debug.Log("md5Str +" + md5Str);
		
		//format the url
		System.Text.StringBuilder url = new System.Text.StringBuilder();
		url.Append(DownloadManager.loginServerInfo);
		url.Append("chargeOrderServlet.py");
		
		url.Append("?");
		// Values are appended without URL encoding.
		url.AppendFormat("{0}={1}&", "passportId", passportId);
		
		url.AppendFormat("{0}={1}&", "humanId", humanId);
		
		url.AppendFormat("{0}={1}&", "sdkUin", sdkUin);
		
		url.AppendFormat("{0}={1}&", "productId", productId);
		
		url.AppendFormat("{0}={1}&", "appId", DownloadManager.AppId);
		
		url.AppendFormat("{0}={1}&", "serverId", serverId);
		
        url.AppendFormat("{0}={1}&", "gameCode", 4);// 4
		
		url.AppendFormat("{0}={1}", "safeMd5", md5Str);
		
		Debug.Log("Pay Request:"+url.ToString());
		
		return url.ToString();
	}

	public IEnumerator Recharge(ChargeTemplateVO chargeTemp)
	{
		Debug.Log ("Recharge Start");
		PlatformManager.ShowForceInputWhenStartCharge();
		string url = string.Empty;
		// A true result means the platform filled url through ref; false falls back to the default
		// order URL.
		if(!PlatformManager.PlatformCustomOrderIdUrl(ref url, chargeTemp))
		{
			url = GetRequestOrdIDURL(chargeTemp);
		}

		WWW www = new WWW (url);
		
		yield return www;

		// On a network error the panel is hidden and nothing else is shown to the player.
		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.LogError("request pay order error,error is:" + www.error);
			ForceInputCtrl.ShowForceInputPanel(false);
		} 
		else
		{
			OnReceiveOrdRespon(www.text, chargeTemp);
		}
	}

	private void OnReceiveOrdRespon(string respon, ChargeTemplateVO chargeTemp)
	{
		Debug.Log("request pay order ok:" + respon);

		// The reply "1&1421138401186" gives code "1" and value "1421138401186"; a reply without
		// '&' is all code, and the value stays empty.
		int index = respon.IndexOf('&');
		//OrderID format "1&1421138401186"
		string orderIDRetCode = string.Empty;
		string orderIDRetValue = string.Empty;
		if (index > -1)
		{
			orderIDRetCode = respon.Substring(0, index);
			orderIDRetValue = respon.Substring(index + 1);
		}
		else
		{
			orderIDRetCode = respon;
		}

		// int.Parse throws FormatException on a non-numeric code; any parsed number other than the
		// two success values goes to GetRechargeOrdFailed.
		EmPayOrderReturnCode retCode = (EmPayOrderReturnCode)int.Parse(orderIDRetCode);
		switch (retCode)
		{
		case EmPayOrderReturnCode.CHARGEORDER_SUCC:
		case EmPayOrderReturnCode.QQGAMEBUYGOODS_SUCC:
			GetRechargeOrdSuccess(orderIDRetValue, chargeTemp);
			break;
		default:
			GetRechargeOrdFailed(retCode);
			break;
		}
	}

	private void GetRechargeOrdSuccess(string orderID, ChargeTemplateVO chargeTemp)
	{
		if (orderNumLst == null)
		{
			orderNumLst = new LinkedList<int>();
		}
		int order = 0;
		string hMallBillno = string.Empty;
		// ParseOrderId fills the order number and bill number from the returned value; order stays
		// 0 if it is not set.
		PlatformManager.ParseOrderId(ref order, ref hMallBillno, orderID);
		// Queued before payment starts, so OnBuySuccess can find it afterwards.
		orderNumLst.AddLast(order);

		PlatformManager.Recharge(hMallBillno, chargeTemp);

	}

	private void GetRechargeOrdFailed(EmPayOrderReturnCode returnCode)
	{
		ForceInputCtrl.ShowForceInputPanel(false);
		// The notice text is looked up in localization under the return code's enum name.
		MUtils.ShowNotice(StormLocalization.Get(returnCode.ToString()), null);
	}
}
