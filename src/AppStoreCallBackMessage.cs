/*
 * Handles App Store purchase callbacks from the native side, reports each paid receipt to the game
 * server, and keeps unconfirmed receipts in PlayerPrefs until the server answers. AddOrder records
 * a pending order, and OnSendBuyProductSendResult attaches the receipt to the first matching
 * pending order. It then saves the combined string locally and posts it with SendCodeToServer.
 * After the purchase SDK initialises, RestoreLastReceipt walks the saved list from its last entry
 * toward the first. Each server reply calls it again, so the backlog is resent one entry per
 * reply, while a network error ends the walk.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;
using System.Security.Cryptography;

public class AppStoreCallBackMessage : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so GetInstance returns null before any instance has awoken; a later instance
	/// replaces an earlier one.
	/// </summary>
	static AppStoreCallBackMessage _instance;

    /// <summary>
    /// Orders waiting for their receipt, held in memory only; an order leaves the list once
    /// OnSendBuyProductSendResult fills its receipt.
    /// </summary>
    private List<AppStoreOrderBean> orderList = new List<AppStoreOrderBean>();

    public static AppStoreCallBackMessage GetInstance()
    {
        return _instance;
    }
    void Awake()
    {
        _instance = this;
    }
    public void RemoveAllData()
    {
        orderList.Clear();
    }
    public void AddOrder(string orderId, string amount, string productId)
    {
        AppStoreOrderBean orderBean = new AppStoreOrderBean(orderId, amount, productId);
        orderList.Add(orderBean);
    }
	/// <summary>
	/// Returns the first order with the given productId whose receipt is still unset, so two
	/// pending buys of one product are paired with receipts in the order they were added; null for
	/// a null or empty list or no match.
	/// </summary>
	public AppStoreOrderBean FindOrderByProductId(string productId,List<AppStoreOrderBean> list)
	{
		if(null == list || list.Count == 0)
		{
			return null;
		}
		foreach(AppStoreOrderBean order in list)
		{
			if(productId != order.productId)
			{
				continue;
			}
				
			if(order.chargeDataStr != null)
			{
				continue;
			}
			
			return order;
		}
		return null;
	}
    
    //接收客户端返回的充值成功和失败的信息
    public void OnAppStoreCallBack(string callbackMessage)
    {

    }
    /// <summary>
    /// 初始化苹果充值SDK，
    /// </summary>
    /// <param name="callbackMessage">Callback message.</param>
    public void OnAppStoreInitChargeSuccess(string callbackMessage)
    {
        Debug.Log ("OnAppStoreInitChargeSuccess " + callbackMessage);
		
		ForceInputCtrl.ShowForceInputPanel(false);
    	
        // Starts the resend walk at the last stored receipt: with three saved entries the index
        // becomes 2, and with none it becomes -1, so RestoreLastReceipt returns at once.
        int dicCount = GetReceiptCount();
        restoreLastReceiptIndex = dicCount - 1;
        RestoreLastReceipt();
    }

    public void OnAppStoreInitChargeFail(string callbackMessage)
    {
        Debug.Log ("OnAppStoreInitChargeFail " + callbackMessage);

        ForceInputCtrl.ShowForceInputPanel(false);
    }

    public void OnSendBuyProductSendSuccess(string callbackMessage)
    {
        Debug.Log("OnSendBuyProductSendSuccess " + callbackMessage);

    }

    public void OnSendBuyProductSendFailed(string callbackMessage)
    {
        Debug.Log ("OnSendBuyProductSendFailed " + callbackMessage);

        ForceInputCtrl.ShowForceInputPanel(false);
    }

    public void OnSendBuyProductSendFinishFailed(string callbackMessage)
    {
        Debug.Log ("OnSendBuyProductSendFinishFailed " + callbackMessage);

        ForceInputCtrl.ShowForceInputPanel(false);
    }
    public void OnSendBuyProductSendFinish(string callbackMessage)
    {
        Debug.Log ("OnSendBuyProductSendFinish " + callbackMessage);

    }
    /// <summary>
    /// 苹果充值成功的回调
    /// </summary>
    /// <param name="callbackMessage"></param>回调的message格式：
    public void OnSendBuyProductSendResult(string callbackMessage)
    {
        Debug.Log("OnSendBuyProductSendResult callbackMessage : " + callbackMessage);

        // Marks this result as a live purchase so that a failing server code shows a notice;
        // RestoreLastReceipt clears the flag for resent receipts.
        isRealiyCharge = true;
        // Expected format is "productId#receiptBase64"; with more than two parts an error is
        // logged but the first two are still used, and with fewer the callback stops.
        string[] message = callbackMessage.Split('#');

        if (message.Length != 2)
        {
            Debug.LogError("OnSendBuyProductSendResult callbackMessager error " + callbackMessage);
            if (message.Length < 2)
            {
                return;
            }
        }

        string productId = message[0];
        string reciptBase64 = message[1];

        AppStoreOrderBean order = FindOrderByProductId(productId, orderList);

        // Without a matching pending order, the receipt is neither saved nor sent.
        if (null != order)
        {
            order.chargeDataStr = reciptBase64;
            orderList.Remove(order);
            string receiptData = order.ToString();
            // Saved before sending, so the entry survives a failed request and a later restore
            // walk can pick it up.
            AddReceiptToLocal(receiptData);
            SendReceiptToServer(receiptData);
        } 
    }

    public void SendReceiptToServer(string receipt)
    {
        // A stored entry must split on '#' into exactly three fields (order id, amount, receipt);
        // any other count is logged and nothing is sent.
        string[] array = receipt.Split('#');

        if (array.Length != 3)
        {
            Debug.Log("OnSendBuyProductSendResult strArray length : " + array.Length);
            return;
        }

        string orderId = array[0];
        string amount = array[1];
        string chargeDataBase64 = array[2];

        StartCoroutine(SendCodeToServer(orderId, amount, chargeDataBase64));
    }

    /// <summary>
    /// Posts order id, amount and receipt as form fields to the login server's chargeAppstore.py,
    /// then acts on the numeric code before the first '&amp;' in the reply.
    /// </summary>
    IEnumerator SendCodeToServer(string orderID, string amount, string receiptBase64)
    {
        StringBuilder strbld = new StringBuilder();
        strbld.AppendFormat("{0}chargeAppstore.py", DownloadManager.loginServerInfo);
        Debug.LogError("AppStore charge request : orderId " + orderID + " amount " + amount + " chargeDataBase64 " + receiptBase64);
        
        WWWForm form = new WWWForm();
        form.AddField ("orderId", orderID);
        form.AddField ("amount", amount);
        form.AddField ("chargeData", receiptBase64);

        Debug.Log("WWWForm app store " + form.ToString());
        WWW www = new WWW(strbld.ToString(), form);

        yield return www;

        // Dismissed once the request ends, whether it failed or not.
        ForceInputCtrl.ShowForceInputPanel(false);

        // On a network error the stored receipt is kept and RestoreLastReceipt is not called, so
        // an ongoing resend walk stops here.
        if (www.error != null)
        {
            Debug.LogError("AppStore charge 请求失败 : orderId " + orderID + " amount " + amount + " chargeDataBase64 " + receiptBase64);
        }
        else
        {
            Debug.Log("request ok : " + www.text);

            string[] result = www.text.Split('&');
            // The first '&' field must be an integer; otherwise int.Parse throws and the coroutine
            // ends.
            switch (int.Parse(result[0]))
            {
                case (int)EmErrorNotice.APPSTORECHARGE_SUCC:
                    {
                        Debug.LogError("AppStore charge success : orderId " + orderID + " amount " + amount + " chargeDataBase64 " + receiptBase64);
                        // A non-numeric order id leaves transactionID at 0 because the conversion
                        // exception is swallowed.
                        long transactionID = 0;
                        try
                        {
                            transactionID = Convert.ToInt64(orderID);
                        }
                        catch
                        {

                        }
                        // Removes the confirmed receipt locally, then continues the resend walk at
                        // the next lower index.
                        RemoveReceiptToLocal(receiptBase64);
                        RestoreLastReceipt();
                        RechargeManager.GetInstance().AddOrder(transactionID);
                        //FaceBookEvent - Purchase
						FaceBookUtil.GetInstance().FacebookEventPurchase(amount);
                        //AdJust Track
                        AdjustUtil.GetInstance().TrackRevenue();
                        break;
                    }
                case (int)EmErrorNotice.APPSTORECHARGE_CHARGEDATA_USED:
                    {
                        // A receipt reported as already used is dropped locally without reaching
                        // RechargeManager or tracking.
                        RemoveReceiptToLocal(receiptBase64);
                        RestoreLastReceipt();
                        break;
                    }
                default:
                    {
                        // Only a live purchase shows a notice, and the code's enum name serves as
                        // the localization key.
                        if(isRealiyCharge)
                        {
							MUtils.ShowNotice(StormLocalization.Get( ((EmErrorNotice)int.Parse(result[0])).ToString()), null, string.Empty, string.Empty, string.Empty, string.Empty);
                        }

                        Debug.LogError("AppStore charge failed : orderId " + orderID + " amount " + amount + " returnCode " + result[0] + " chargeDataBase64 " + receiptBase64);
                        
                        // The receipt stays stored, yet the walk still moves on to the next lower
                        // index.
                        RestoreLastReceipt();

                        break;
                    }
            }
        }
    }

    /// <summary>
    /// True while the latest request comes from a live purchase and false after a resend; all
    /// in-flight requests share it.
    /// </summary>
    bool isRealiyCharge = false;

    /// <summary>
    /// Index of the next stored receipt that RestoreLastReceipt will send; a negative value means
    /// the walk is finished.
    /// </summary>
    int restoreLastReceiptIndex = 0;

    /// <summary>
    /// Reads the entry at the current index and decrements the index before sending. For example,
    /// with entries A, B, C and index 2, C is sent; after success the list is A, B and index 1
    /// sends B, and after a failure index 1 still sends B. An empty slot sends nothing, so no reply
    /// comes back and the walk stops.
    /// </summary>
    public void RestoreLastReceipt()
    {
        if (restoreLastReceiptIndex < 0)
        {
            return;
        }
        Debug.Log("RestoreLastReceipt");
        string receipt = GetReceiptFormLocal(restoreLastReceiptIndex);
        restoreLastReceiptIndex--;

        if (!string.IsNullOrEmpty(receipt))
        {
            isRealiyCharge = false;
            Debug.Log("RestoreLastReceipt after " + receipt);
            SendReceiptToServer(receipt);
        }
    }

    /// <summary>
    /// Keyed by the current role's roleKey so each role keeps its own receipt list; RoleDataCenter
    /// must already hold role info.
    /// </summary>
    public string GetReceiptTableKey()
    {
        return "dickey" + RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
    }
    
    /// <summary>
    /// Puts '@' after every entry, so ["a", "b"] becomes "a@b@"; an empty or null list gives
    /// string.Empty, which later reads as no receipts.
    /// </summary>
    public string GetListValue(List<string> list)
    {
        if (null == list || list.Count == 0)
        {
            return string.Empty;
        }

        StringBuilder sbd = new StringBuilder();
        foreach (string item in list)
        {
            sbd.Append(item);
            sbd.Append("@");
        }
        return sbd.ToString();
    }

    /// <summary>
    /// Splits on '@' and drops empty pieces, so both the trailing '@' and a lone first entry saved
    /// without '@' parse: "a" gives ["a"] and "a@b@" gives ["a", "b"].
    /// </summary>
    public List<string> GetListFormValue(string valuedic)
    {
        string[] listArray = valuedic.Split('@');

        List<string> listStr = new List<string>();

        foreach (string item in listArray)
        {
            if (!string.IsNullOrEmpty(item))
            {
                listStr.Add(item);
            }
        }

        return listStr;
    }

    public void AddReceiptToLocal(string receiptValue)
    {
        string key = GetReceiptTableKey();
        string dicValue = PlayerPrefs.GetString(key, string.Empty);

        if (string.IsNullOrEmpty(dicValue))
        {
            PlayerPrefs.SetString(key, receiptValue);
            Debug.Log(" AddReceiptToLocal dicValue " + receiptValue);
            PlayerPrefs.Save();
        } 
        else
        {
            List<string> list = GetListFormValue(dicValue);

            list.Add(receiptValue);

            string dicValueUpdate = GetListValue(list);

            PlayerPrefs.SetString(key, dicValueUpdate);
            Debug.Log(" AddReceiptToLocal dicValue " + dicValueUpdate);
            PlayerPrefs.Save();
        }
    }

    public void RemoveReceiptToLocal(string receiptData)
    {
        string key = GetReceiptTableKey();
        string dicValue = PlayerPrefs.GetString(key, string.Empty);
        Debug.Log(" RemoveReceiptToLocal " + dicValue);
        if (string.IsNullOrEmpty(dicValue))
        {
            return;
        }
        else
        {
            List<string> list = GetListFormValue(dicValue);

            // Walks backward so that RemoveAt skips nothing. Every entry ending with receiptData
            // is removed, and because SendReceiptToServer reads the receipt as an entry's last '#'
            // field, the receipt alone finds its entry.
            for (int i = list.Count - 1; i >= 0;i--)
            {
                if(list[i].EndsWith(receiptData))
                {
                    list.RemoveAt(i);
                }
            }
            string dicValueUpdate = GetListValue(list);

            Debug.Log(" RemoveReceiptToLocal after " + dicValueUpdate);
            PlayerPrefs.SetString(key, dicValueUpdate);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Returns the entry at index in storage order, or null when the index is negative, nothing is
    /// stored, or the index is past the end.
    /// </summary>
    public string GetReceiptFormLocal(int index = 0)
    {
        if (index < 0)
        {
            return null;
        }

        string key = GetReceiptTableKey();
        string dicValue = PlayerPrefs.GetString(key, string.Empty);
        Debug.Log(" GetReceiptFormLocal " + dicValue);
        if (string.IsNullOrEmpty(dicValue))
        {
            return null;
        }

        List<string> list = GetListFormValue(dicValue);

        if (list.Count > index)
        {
            Debug.Log(" GetReceiptFormLocal after" + list[index]);
            return list[index];
        }

        return null;
    }

    /// <summary>
    /// Parses the whole stored string on each call and returns 0 when nothing is stored.
    /// </summary>
    public int GetReceiptCount()
    {
        string key = GetReceiptTableKey();
        string dicValue = PlayerPrefs.GetString(key, string.Empty);
        Debug.Log(" GetReceiptFormLocal " + dicValue);
        if (string.IsNullOrEmpty(dicValue))
        {
            return 0;
        }

        List<string> list = GetListFormValue(dicValue);

        return list.Count;
    }
}
