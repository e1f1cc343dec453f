/*
 * Keeps one lazily created instance that gathers the current platform's App Store product types
 * from the charge templates. It also forwards purchase requests to the AppStoreCallBackMessage
 * singleton for tracking.
 */
using System.Text;
using UnityEngine;

public class AppStoreGameSDK {
	private static AppStoreGameSDK _instance;

	public AppStoreGameSDK() {
	}

	public static AppStoreGameSDK GetInstance() {
		if (_instance == null) {
			_instance = new AppStoreGameSDK();
		}
		return _instance;
	}

	public void SDKInitCharge() {
		Debug.Log("AppStoreGameSDK SDKInitCharge");
		StringBuilder stringBuilder = new StringBuilder();
		foreach (ChargeTemplateVO current in ChargeTemplateVODataCenter.instance.array) {
			// Only templates whose platform equals DownloadManager.AppId and that have a non-empty
			// appstoreType contribute; each one is appended followed by '#', e.g. "a#b#".
			if (current.platform == DownloadManager.AppId && !string.IsNullOrEmpty(current.appstoreType)) {
				stringBuilder.Append(current.appstoreType);
				stringBuilder.Append("#");
			}
		}
	}

	public void SDKBuyProduct(string orderId, string amount, string productID) {
		AppStoreCallBackMessage.GetInstance().AddOrder(orderId, amount, productID);
	}
}
