/*
 * Receives the JieShenPay SDK's JSON callback string and reads its callbackType, code and data
 * fields. InitSDK results mark the current platform initialized, and Pay results turn the input
 * panel off and report a purchase.
 */
using UnityEngine;
using LitJson;

// 用于接收SDK回调
public class JieShenPayCallbackMessage : MonoBehaviour {
	// 接收SDK主进程回调
	public void OnJieShenPayCallback(string jsonstr)
	{
        log("JieShenPayCallbackMessage - OnJieShenPayGameSdkCallback message: jsonstr=" + jsonstr);
        // The JSON must hold callbackType as a string and code as an integer, or the LitJson casts
        // fail; callback types other than InitSDK and Pay fall through the switch and are ignored.
        JsonData obj = JsonMapper.ToObject(jsonstr);

        string callbackType = (string)obj["callbackType"];
        int code = (int)obj["code"];
        JsonData data = obj["data"];

        switch (callbackType)
        {
            case JieShenPayConstants.CALLBACKTYPE_InitSDK:
                OnInitResult(code, (string)data);
                break;
            case JieShenPayConstants.CALLBACKTYPE_Pay:
                OnPayResult(code, (JsonData)(string)data);
                break;
        }
	}
	
	private void OnInitResult(int code, string msg)
	{
        log(string.Format("JieShenPayCallbackMessage - OnInitResult: code={0}, msg={1}", code, msg));
		
		// Only code 1 (JieShenPay_SDK_SUCCESS) sets isInit, and a null controller from
		// PlatformManager is skipped silently. The Pay handler turns the input panel off for every
		// code before checking it.
		if(code ==JieShenPayErrorCode.JieShenPay_SDK_SUCCESS)
		{
			log("init succeeded");
			BasePlatform platformController = PlatformManager.GetCurrentPlatformController();
			if (platformController != null)
				platformController.isInit = true;
		}
		else
		{
            log(string.Format("Failed initing JieShenPay game sdk, code={0}, msg={1}", code, msg));
		}
	}

    private void OnPayResult(int code, JsonData jsonData)
	{
        ForceInputCtrl.ShowForceInputPanel(false);
		if (code == JieShenPayErrorCode.JieShenPay_SDK_SUCCESS)
		{
            log(string.Format("OnPayResult , code={0}, msg={1}", code, jsonData));
            RechargeManager.GetInstance().OnBuySuccess("success");
		}
	}
	
	private void log(string msg)
	{
		MonoBehaviour.print(msg);
	}
}
