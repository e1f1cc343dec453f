/*
 * Selects and drives the game's single active login and payment channel. CreatePlatform must run
 * first: it reads the channel id from the native side, stores the matching BasePlatform object in
 * activePlatform and attaches callback components to the main game object. The other methods
 * branch on the shared static platformType. They forward to activePlatform or, for channels
 * created without an object such as the iOS QuickSDK and XMLY types, to static SDK classes.
 * Channels a method does not handle get neutral defaults such as empty strings, "0" or false.
 */
using System;
using UnityEngine;

public class PlatformManager
{
    /// <summary>
    /// Channel ids compared with the value from AndroidIntraction.getPlatformType; the values are
    /// not contiguous, and an unlisted id falls to the default branches below.
    /// </summary>
    public const int PLATFORM_NOPLATFORM = 0;
    public const int PLATFORM_APPSTORE = 8;
    public const int PLATFORM_JUHE = 23;
    public const int PLATFORM_QUICKSDK = 31;
    public const int PLATFORM_QUICKSDK_IOS = 35;
    public const int PLATFORM_YIJIE = 36;
    public const int PLATFORM_SKYLINE = 37;
    public const int PLATFORM_XMLY_IOS = 38;
    public const int PLATFORM_MOREFUN = 39;
    public const int PLATFORM_QQGAME_SDK = 40;
    public const int PLATFORM_MOB = 41;
	public const int PLATFORM_PLAYIOS = 42;
	public const int PLATFORM_GOOGLEPLAY = 25;
	public const int PLATFORM_MINOLOR = 68;

    /// <summary>
    /// Stays null for PLATFORM_NOPLATFORM, PLATFORM_APPSTORE, PLATFORM_QUICKSDK_IOS,
    /// PLATFORM_XMLY_IOS and any unknown id, which is why most methods test it before forwarding.
    /// </summary>
    public static BasePlatform activePlatform = null;
    public static int platformType;
    /// <summary>
    /// Main's game object, where CreatePlatform adds the callback MonoBehaviours.
    /// </summary>
    public static GameObject scriptsRootGo;

    /// <summary>
    /// platformType is read before GallenexOpService.Init, which receives it together with the
    /// bundle and resource versions, and before the switch that picks the platform class.
    /// </summary>
    public static void CreatePlatform()
    {
        scriptsRootGo = Main.GetInstance().gameObject;
        platformType = AndroidIntraction.getPlatformType();
		Debug.Log("AndroidIntraction.getPlatformType() " + platformType);
		DataEyeUtil.GetInstance().DataEyeInit();

        GallenexOpService.Init(platformType, Main.GetInstance().BundleVersion, ResourceManager.ResVersioncode);
        // Once a platform object exists, later calls neither replace it nor attach its callback
        // components again.
        if (activePlatform == null)
        {
            switch (platformType)
            {
                case PLATFORM_NOPLATFORM:
                case PLATFORM_APPSTORE:
                    break;
                case PLATFORM_JUHE:
                    activePlatform = new JuheAndroidSDK();
                    break;
				case PLATFORM_MINOLOR:
                    activePlatform = new MinoLorPlatform();
                    scriptsRootGo.AddComponent<MinoLorCallbackMessage>();
                    break;
				case PLATFORM_QUICKSDK:
                    activePlatform = new QuickSDKAndroidSDK();
                    scriptsRootGo.AddComponent<QuickSDKCallbackMessage>();
                    break;
				// The iOS QuickSDK and XMLY channels get only a callback component; their login,
				// pay and user-info calls go through static classes elsewhere in this manager.
				case PLATFORM_QUICKSDK_IOS:
					scriptsRootGo.AddComponent<QuickIOSCallbackMessage>();
					break;
                case PLATFORM_YIJIE:
                    activePlatform = new YiJieAndroidSDK();
                    scriptsRootGo.AddComponent<YiJieCallbackMessage>();
                    break;
                case PLATFORM_XMLY_IOS:
                    scriptsRootGo.AddComponent<XMLYIOSCallbackMessage>();
                    break;
                case PLATFORM_SKYLINE:
                    activePlatform = new SkyLinePlatformSDK();
                    scriptsRootGo.AddComponent<SkyLineCallbackMessage>();
                    scriptsRootGo.AddComponent<FaceBookCallback>();
                    break;
                case PLATFORM_MOREFUN:
                    activePlatform = new MoreFunPlatform();
                    scriptsRootGo.AddComponent<MoreFunCallbackMessage>();
                    scriptsRootGo.AddComponent<FaceBookCallback>();
                    break;
                case PLATFORM_QQGAME_SDK:
                    activePlatform = new QQGameHallSDK();
                    break;
                case PLATFORM_MOB:
                    activePlatform = new MobPlatform();
                    scriptsRootGo.AddComponent<MobCallbackMessage>();
                    scriptsRootGo.AddComponent<FaceBookCallback>();
                    break;
				case PLATFORM_PLAYIOS:
					activePlatform = new PlayIOSPlatform();
					scriptsRootGo.AddComponent<PlayIOSCallbackMessage>();
					break;
				case PLATFORM_GOOGLEPLAY:
					activePlatform = new GooglePlayPlatform();
					scriptsRootGo.AddComponent<GooglePlayCallbackMessage>();
					break;
                default:
                    break;
            }
            //activePlatform要在创建完后创建,安卓聚合SDK兼容处理
            scriptsRootGo.AddComponent<JuheCallbackMessage>();
        }
    }


    /// <summary>
    /// True when any SDK login path exists: a platform object, or one of the three types that work
    /// without one.
    /// </summary>
    public static bool bUsePlatformOrAppStore
    {
		get{ return (activePlatform != null) || platformType == PLATFORM_APPSTORE || platformType == PLATFORM_QUICKSDK_IOS || platformType == PLATFORM_XMLY_IOS;}
    }

    public static BasePlatform GetCurrentPlatformController()
    {
        return activePlatform;
    }

    /// <summary>
    /// PLATFORM_JUHE is excluded, so its platform object is never initialised through this method
    /// even though it exists.
    /// </summary>
    public static void InitPlatform()
    {
        if (activePlatform != null && platformType != PLATFORM_JUHE)
        {
            activePlatform.pxPlatformInit();
        }
    }

    public static void SaveRoleInfo()
    {
        if (activePlatform != null)
        {
            activePlatform.pxSaveRoleInfo();
        }
    }

    public static void LoginIn()
    {
        // Tip time for the login panel: 3 by default and 0 for PLATFORM_MINOLOR.
        float forceTipTime = 3;
		if (platformType == PLATFORM_QUICKSDK)
		{
			Debug.Log("quickSDK 安卓版本 Login");
			forceTipTime = 3;
        }
        
        if (platformType == PLATFORM_MINOLOR)
        {
        	Debug.Log("掌趣SDK 安卓版本 Login");
           forceTipTime = 0;
        }
        // Without a platform object, the two iOS SDKs log in through static calls and every other
        // channel falls back to the game's own login/registration state. With an object,
        // PLATFORM_JUHE and PLATFORM_GOOGLEPLAY also use that state, while the rest show the
        // blocking tip panel before the SDK login call.
        BasePlatform platform = GetCurrentPlatformController();
        if (platform == null)
        {
			if (platformType == PLATFORM_QUICKSDK_IOS)
			{
				QuickIOSSDK.pxPlatformLogin();
			}
            else if (platformType == PLATFORM_XMLY_IOS)
            {
                XMLYIOSSDK.pxPlatformLogin();
            }
			else
			{
				LevelManagerLogin.GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
			}
        }
        else
        {
            if (platformType == PLATFORM_JUHE 
			    || platformType == PLATFORM_GOOGLEPLAY
                )
            {
                LevelManagerLogin.GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
            }
            else
            {
                ForceInputCtrl.ShowForceInputPanel(true, StormLocalization.Get("Call_Platform_login"), false, forceTipTime);
                platform.pxPlatformLogin();
            }
        }
    }

    /// <summary>
    /// Returns whether a platform logout was requested; false when no platform object exists.
    /// </summary>
    public static bool LogOut()
    {
        if (activePlatform != null)
        {
            activePlatform.pxPlatformLogout();
            return true;
        }
        return false;
    }

	/// <summary>
	/// Only PLATFORM_QUICKSDK with an object whose SDK answers "1" runs the SDK exit flow; in every
	/// other case nothing is called and false is returned.
	/// </summary>
	public static bool ShowExitDialog()
	{
        if ((platformType == PLATFORM_QUICKSDK) && (activePlatform != null) && QuickSDKGameSdk.IsShowExitDialogSupport().Equals("1"))
		{
			activePlatform.pxPlatformExit();
			return true;
		}
		return false;
	}

	/// <summary>
	/// PLATFORM_QUICKSDK is sent a logout rather than pxPlatformExit; other channels with an object
	/// call pxPlatformExit, and channels without one do nothing.
	/// </summary>
	public static void Exit()
	{
		if (platformType == PLATFORM_QUICKSDK)
		{
			BasePlatform platform = GetCurrentPlatformController();
			if (platform != null)
			{
				platform.pxPlatformLogout();
			}
		}
		else if (activePlatform != null)
		{
			activePlatform.pxPlatformExit();
		}
	}

    public static void LogOff()
    {
        if (activePlatform != null)
        {
            activePlatform.pxPlatformLogoff();
        }
    }

    /// <summary>
    /// Each channel keeps the user id in a different place: static SdkUin fields on callback
    /// classes, Gallenex_UID for PLATFORM_MINOLOR, or the platform object's UIN. PLATFORM_APPSTORE
    /// and the fallback with no object yield an empty string.
    /// </summary>
    public static string GetSDKUin()
    {
        string sdkUin = string.Empty;
        if (platformType == PLATFORM_APPSTORE)
        {
            sdkUin = string.Empty;
        }
        else if (platformType == PLATFORM_QUICKSDK_IOS)
        {
            sdkUin = QuickSDKCallbackMessage.SdkUin;
        }
        else if (platformType == PLATFORM_YIJIE)
        {
            sdkUin = YiJieCallbackMessage.SdkUin;
        }
        else if (platformType == PLATFORM_SKYLINE)
        {
            sdkUin = SkyLineCallbackMessage.SdkUin;
        }
        else if (platformType == PLATFORM_XMLY_IOS)
        {
            sdkUin = XMLYIOSCallbackMessage.SdkUin;
        }
        else if (platformType == PLATFORM_MINOLOR)
        {
            sdkUin = MinoLorCallbackMessage.Gallenex_UID;
		}
        else
        {
            BasePlatform platform = GetCurrentPlatformController();
            if (platform != null)
                sdkUin = platform.UIN;
        }
        return sdkUin;
    }

    /// <summary>
    /// Dispatches one purchase to the channel's payment path, then records it with the Reyun,
    /// DataEye and Adjust helpers and hides the tip panel, whichever branch ran.
    /// </summary>
    public static void Recharge(string orderID, ChargeTemplateVO chargeTemp)
    {
        // Integer amount for the SDKs that take an int; the cast drops any fractional part of
        // chargeRmb. The App Store, PLATFORM_GOOGLEPLAY, PLATFORM_MOREFUN and PLATFORM_MINOLOR
        // paths get chargeRmb itself or its string instead.
        int totalFeeConvert = (int)chargeTemp.chargeRmb;
        if (platformType == PLATFORM_APPSTORE || platformType == PLATFORM_XMLY_IOS)
        {
            TDDebug.LogDebugCharge("JUHEIOS充值流程开始", DebugLevel.Info);
            // Templates whose platform equals UITempRechargePanel.TempAppId pay through
            // JieShenWeChatPaySdk only while CheckFunctionOffByGM returns false for
            // FunctionType.Pagoda; otherwise no SDK is called here, but the tracking below still
            // runs.
            if (chargeTemp.platform == UITempRechargePanel.TempAppId)
            {
                if (!FunctionOpenMgr.CheckFunctionOffByGM((int)FunctionType.Pagoda))
                {
                    JieShenWeChatPaySdk.GetInstance().pxPlatformPayRMB(totalFeeConvert, orderID, StormLocalization.Get(chargeTemp.nameLangId), RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString());
                }
            }
            else
            {
                // For other templates: if CheckFunctionOffByGM returns true for NeedCharge, the
                // App Store is used. Otherwise a true for Qrcode forces the JieShen QR payment,
                // and a false uses QR when JuheChoosePanel.isChooseJuhe is set, else the App
                // Store.
                if (!FunctionOpenMgr.CheckFunctionOffByGM((int)FunctionType.NeedCharge))
                {
                    if(!FunctionOpenMgr.CheckFunctionOffByGM((int)FunctionType.Qrcode))
                    {
                        if (JuheChoosePanel.isChooseJuhe)
                        {
                            Debug.Log("JuheIOS 充值 扫码支付");
                            JieShenWeChatPaySdk.GetInstance().pxPlatformPayRMB(totalFeeConvert, orderID, StormLocalization.Get(chargeTemp.nameLangId), RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString());
                        }
                        else
                        {
                            AppStoreGameSDK.GetInstance().SDKBuyProduct(orderID, chargeTemp.chargeRmb.ToString(), chargeTemp.appstoreType);
                        }
                    }
                    else
                    {
                        Debug.Log("JuheIOS 充值 扫码支付");
                        JieShenWeChatPaySdk.GetInstance().pxPlatformPayRMB(totalFeeConvert, orderID, StormLocalization.Get(chargeTemp.nameLangId), RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString());
                    }

                }
                else
                {
                    AppStoreGameSDK.GetInstance().SDKBuyProduct(orderID, chargeTemp.chargeRmb.ToString(), chargeTemp.appstoreType);
                } 
            }
           
        }
        else if (platformType == PLATFORM_JUHE)
        {
            TDDebug.LogDebugCharge("第三方充值流程开始", DebugLevel.Info);
            // payType 0 uses the platform object's own payment; any other value uses the JieShen
            // QR payment.
            if (chargeTemp.payType == 0)
            {
                TDDebug.LogDebugCharge("普通第三方支付",DebugLevel.Info);
                GetCurrentPlatformController().pxPlatformPayRMB(totalFeeConvert, orderID, StormLocalization.Get(chargeTemp.nameLangId), RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString(),
					LevelManagerLogin.GetEffectServerInfo().serverID, chargeTemp.appstoreType, chargeTemp.awardNum, chargeTemp.isMonthCard);
            }
            else
            {
                TDDebug.LogDebugCharge("扫码第三方支付", DebugLevel.Info);
               JieShenWeChatPaySdk.GetInstance().pxPlatformPayRMB(totalFeeConvert, orderID, StormLocalization.Get(chargeTemp.nameLangId), RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString());
            }
        }
        else if (platformType == PLATFORM_QUICKSDK_IOS)
        {
            TDDebug.LogDebugCharge("QUICKIOSSDK自带 充值流程开始", DebugLevel.Info);
            QuickIOSSDK.pxPlatformPayRMB(totalFeeConvert, orderID, StormLocalization.Get(chargeTemp.nameLangId), RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString(),
				LevelManagerLogin.GetEffectServerInfo().serverID.ToString(), chargeTemp.appstoreType, chargeTemp.awardNum, chargeTemp.isMonthCard);
        }
        else if (platformType == PLATFORM_QQGAME_SDK)
        {
            TDDebug.LogDebugCharge("QQGame购买开始", DebugLevel.Info);
            // The QQ game hall payment needs only the order id.
            QQGameHallSDK.mInstance.Pay(orderID);
        }
        else if (platformType == PLATFORM_GOOGLEPLAY)
        {
            GooglePlayGameSDK.GooglePay(orderID, chargeTemp.appstoreType, chargeTemp.chargeRmb);
        }
        else if (platformType == PLATFORM_MOREFUN)
        {
            // The count is fixed at "1", the price is chargeRmb as a string and the order id goes
            // in the extra-info slot.
            MoreFunGameSDK.MoreFunPay(chargeTemp.appstoreType, StormLocalization.Get(chargeTemp.nameLangId), "1", chargeTemp.chargeRmb.ToString(), orderID);
        }
		else if (platformType == PLATFORM_MINOLOR)
        {
			MinoLorPlatform.MinolorPayRMB(chargeTemp.chargeRmb, orderID, StormLocalization.Get(chargeTemp.nameLangId), RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString()
				, LevelManagerLogin.GetEffectServerInfo().serverID, chargeTemp.appstoreType, chargeTemp.awardNum, chargeTemp.isMonthCard);
        }
        else
        {
            // Fallback for the remaining channels; when no platform object exists nothing is paid,
            // yet the steps below still run.
            TDDebug.LogDebugCharge("SDK自带 充值流程开始", DebugLevel.Info);
            if (GetCurrentPlatformController() != null)
                GetCurrentPlatformController().pxPlatformPayRMB(totalFeeConvert, orderID, StormLocalization.Get(chargeTemp.nameLangId), RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString(),
				LevelManagerLogin.GetEffectServerInfo().serverID, chargeTemp.appstoreType, chargeTemp.awardNum, chargeTemp.isMonthCard);
        }

		// These steps run for every channel, including branches that called no SDK.
		ReyunUtil.StartPayment(orderID, chargeTemp.chargeRmb);
		ForceInputCtrl.ShowForceInputPanel(false, null);
		DataEyeUtil.GetInstance().DataEyeRecordPay(orderID, chargeTemp.appstoreType, chargeTemp.chargeRmb);

		AdjustUtil.GetInstance().SaveRevenue("af_purchase", chargeTemp.chargeRmb, orderID);
	}

    /// <summary>
    /// Only the type values 1, 2 and 3 are tested, and each channel reads them differently.
    /// QuickSDK receives type == 1 as a flag, PLATFORM_YIJIE uploads only on 2 but always sets user
    /// data, and PLATFORM_MOB receives the raw value.
    /// </summary>
    public static void UpdateRoleInfoToSDK(int type)
    {
        BasePlatform platform = GetCurrentPlatformController();
        if (platform != null && platformType == PLATFORM_QUICKSDK)
        {
            QuickSDKGameSdk.UploadUserInfo(type == 1);
        }
        else if (platformType == PLATFORM_QUICKSDK_IOS)
        {
            QuickIOSSDK.UploadUserInfo(type == 1);
        }
        else if (platform != null && platformType == PLATFORM_SKYLINE)
        {
            SkyLineGameSdk.UpdateUserInfo();
        }
        else if (platformType == PLATFORM_YIJIE)
        {
            if (type == 2)
            {
                YiJieGameSdk.UploadUserInfo();
            }
            YiJieGameSdk.SetUserData();
        }
        else if (platform != null && platformType == PLATFORM_MOREFUN)
        {
            if (type == 1 || type == 2)
            {
                MoreFunGameSDK.MoreFunTrackEventForLevel();
            }
            else if (type == 3)
            {
                MoreFunGameSDK.MoreFunTrackTutorial();
            }
        }
        else if (platform != null && platformType == PLATFORM_MOB)
        {
            MobGameSDK.UploadUserInfo(type);
        }
        else if (platform != null && platformType == PLATFORM_PLAYIOS)
        {
            if (type == 1 || type == 2)
            {
                PlayIOSSDK.UploadUserInfo();
            }
        }
        else if (platform != null && platformType == PLATFORM_MINOLOR)
        {
            // For type 1, info 1 is sent at once and a "CallSetGameInfo" task scheduled with 1500L
            // later sends info 2, so a type 1 call reports both; type 2 sends only 2.
            if (type == 1 || type == 2)
            {
                MinoLorGameSdk.Gallenex_SetGameInfo(type);
                if (type == 1)
                {
                    TimerSchedule.GetInstance().AddSchedule("CallSetGameInfo", () =>
                    {
                        MinoLorGameSdk.Gallenex_SetGameInfo(2);
                    }, 1500L, false);
                }
            }
        }
        // The DataEye role, server and coin updates run for every channel and every type.
        DataEyeUtil.GetInstance().DataEyeRoleLeve();
        DataEyeUtil.GetInstance().DataEyeRoleGameServer();
        DataEyeUtil.GetInstance().DataEyeSetCoin();
    }

    /// <summary>
    /// Builds a branch tag only for the QuickSDK and YiJie channels; all others, PLATFORM_MINOLOR
    /// included, return an empty string.
    /// </summary>
    public static string GetBranchNum_byPlatform()
    {
        string branchNum = string.Empty;
        if (platformType == PLATFORM_MINOLOR)
        {
        }
        else if (platformType == PLATFORM_QUICKSDK)
        {
            int serviceId = 0;
            // A non-numeric service id leaves serviceId at 0, and D5 pads to five digits.
            // BundleVersion 1.2.0, game code g and service id 42 give 1.2.0_Quick_g_00042, or
            // 1.2.0_Quick_g_00000 if parsing fails.
            int.TryParse(QuickSDKGameSdk.getServiceId(), out serviceId);
            string gameCodeId = QuickSDKGameSdk.getGameCodeId();
            string serviceIdText = serviceId.ToString("D5");
            if (!string.IsNullOrEmpty(serviceIdText))
            {
                branchNum = Main.GetInstance().BundleVersion + "_Quick_" + gameCodeId + "_" + serviceIdText;
            }
        }
        else if (platformType == PLATFORM_QUICKSDK_IOS)
        {
            int serviceId = 0;
            int.TryParse(QuickIOSSDK.getServiceId(), out serviceId);
            string gameCodeId = QuickIOSSDK.getGameCodeId();
            string serviceIdText = serviceId.ToString("D5");
            if (!string.IsNullOrEmpty(serviceIdText))
            {
                branchNum = Main.GetInstance().BundleVersion + "_Quick_" + gameCodeId + "_" + serviceIdText;
            }
        }
        else if (platformType == PLATFORM_YIJIE)
        {
            string serviceId = YiJieGameSdk.getServiceId();
            // YiJie uses the raw service id string with no padding.
            branchNum = Main.GetInstance().BundleVersion + "_YiJie_" + serviceId;
        }
        return branchNum;
    }

    /// <summary>
    /// Returns the QuickSDK service id or the SkyLine channel id when that channel has a platform
    /// object, otherwise "0".
    /// </summary>
    public static string GetADChannelID()
    {
        string channelId = "0";
        if (platformType == PLATFORM_QUICKSDK)
        {
            BasePlatform platform = GetCurrentPlatformController();
            if (platform != null)
            {
                channelId = QuickSDKGameSdk.getServiceId();
            }
            else
            {
                channelId = "0";
            }
        }
        else if (platformType == PLATFORM_SKYLINE)
        {
            BasePlatform platform = GetCurrentPlatformController();
            if (platform != null)
            {
                channelId = SkyLineGameSdk.getChannelID();
            }
            else
            {
                channelId = "0";
            }
        }
        else
        {
            channelId = "0";
        }
        return channelId;
    }

	/// <summary>
	/// PLATFORM_QUICKSDK_IOS counts even without a platform object; PLATFORM_MINOLOR and
	/// PLATFORM_QUICKSDK count only with one.
	/// </summary>
	public static bool IsAllInOneSDK()
	{
		BasePlatform platform = GetCurrentPlatformController();
		if ((platform != null && (platformType == PLATFORM_MINOLOR || platformType == PLATFORM_QUICKSDK)) || platformType == PLATFORM_QUICKSDK_IOS)
		{
			return true;
		}
		
		return false;
	}

    /// <summary>
    /// PLATFORM_SKYLINE, PLATFORM_MOREFUN and PLATFORM_PLAYIOS always report support, and MOREFUN's
    /// switch is a plain logout in MoreFunPlatform. PLATFORM_MINOLOR answers with its user-center
    /// flag, and QuickSDK string answers are compared with "1".
    /// </summary>
    public static bool IsSupportSwitchAccount()
    {
		if (((platformType == PLATFORM_MINOLOR) && MinoLorGameSdk.isOpenUserCenterSupport()) ||
			((platformType == PLATFORM_QUICKSDK) &&  QuickSDKGameSdk.isopenSwitchAccountSupport().Equals("1")) ||
			(platformType == PLATFORM_SKYLINE || platformType == PLATFORM_MOREFUN || platformType == PLATFORM_PLAYIOS))
        {
            return true;
        }
        return false;
    }

    public static bool IsSupportUserCenter()
    {
		if (((platformType == PLATFORM_MINOLOR) && MinoLorGameSdk.isOpenUserCenterSupport()) ||
			((platformType == PLATFORM_QUICKSDK) && QuickSDKGameSdk.isOpenUserCenterSupport().Equals("1")) ||
			((platformType == PLATFORM_QUICKSDK_IOS) && QuickIOSSDK.pxCheckPlatformHasFunUsercenter()) ||
			((platformType == PLATFORM_SKYLINE) && SkyLineGameSdk.isOpenUserCenterSupport()))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// PLATFORM_QUICKSDK_IOS always reports logout support; PLATFORM_MINOLOR and PLATFORM_QUICKSDK
    /// ask their SDK.
    /// </summary>
    public static bool IsSupportLogout()
    {
		if (((platformType == PLATFORM_MINOLOR) &&  MinoLorGameSdk.isopenUserLogoutSupport()) ||
			((platformType == PLATFORM_QUICKSDK) && QuickSDKGameSdk.isopenUserLogoutSupport().Equals("1")) ||
            platformType == PLATFORM_QUICKSDK_IOS
            )
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Opens the platform's user center when an object exists, otherwise the forum address from
    /// SetUpInfoManager through Application.OpenURL.
    /// </summary>
    public static void OpenBBS()
    {
       if (activePlatform != null)
        {
            activePlatform.pxPlatformCenter();
        }
        else
        {
            Application.OpenURL(SetUpInfoManager.GetInstance().GetBBSAddress()); 

        }
    }

    public static void EnterServiceQuestion()
    {
        if (platformType == PLATFORM_MINOLOR)
        {
            MinoLorGameSdk.EnterServiceQuestion();
        }
    }

    /// <summary>
    /// The VIP level is multiplied by 100 before sending, so level 3 is sent as "300"; the result
    /// is whatever GallenexOpService.Open returns.
    /// </summary>
    public static bool OpenCustomerFeedback()
    {
        int calVipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv * 100;
        return GallenexOpService.Open(LevelManagerLogin.userID, LevelManagerLogin.loginAccount, LevelManagerLogin.GetEffectServerId(), RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString(), RoleDataCenter.roleInfoData.roleInfoBean.name, calVipLv.ToString());
    }

    /// <summary>
    /// Returns the SDK service id string for PLATFORM_MINOLOR and PLATFORM_QUICKSDK, else "0".
    /// </summary>
    public static string GetServerID()
    {
        if (platformType == PLATFORM_MINOLOR)
        {
            return MinoLorGameSdk.getServiceId();
        }
        else if (platformType == PLATFORM_QUICKSDK)
        {
            return QuickSDKGameSdk.getServiceId();
        }
        return "0";
    }

    /// <summary>
    /// Charge setup is needed only for the two channels that Recharge can route to AppStoreGameSDK.
    /// </summary>
    public static void InitChargeData()
    {
        if (platformType == PLATFORM_APPSTORE || platformType == PLATFORM_XMLY_IOS)
        {
            AppStoreGameSDK.GetInstance().SDKInitCharge();
        }
    }

    /// <summary>
    /// With a platform object, only PLATFORM_JUHE allows quick login. Without one, the iOS
    /// QuickSDK, XMLY and SkyLine types refuse it, and the rest, such as PLATFORM_NOPLATFORM and
    /// PLATFORM_APPSTORE, allow it.
    /// </summary>
    public static bool IsSupporQuickerUserLogin()
    {
        BasePlatform platform = GetCurrentPlatformController();
        if (platform != null)
        {
            if (platformType == PLATFORM_JUHE)
            {
                return true;
            }
            return false;
        }
        else if (platformType == PLATFORM_QUICKSDK_IOS || platformType == PLATFORM_XMLY_IOS)
        {
            return false;
        }
		else if (platformType == PLATFORM_SKYLINE)
		{
			return false;
		}
        return true;
    }

    /// <summary>
    /// After the center-server login, QQ game hall sends SendBluevipInfoRequest with false; other
    /// channels do nothing.
    /// </summary>
    public static void OnLoginCenterServer()
    {
        if (platformType == PLATFORM_QQGAME_SDK)
        {
            QQGameHallSDK.mInstance.SendBluevipInfoRequest(false);
        }
    }

    public static bool PlatformLoginDirectly()
    {
        if (platformType == PLATFORM_QQGAME_SDK)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// For QQ game hall, args needs at least three items, or indexing throws. args[0..2] fill the
    /// first three placeholders, then appid, pf, the literal "4" and the sign. The sign is
    /// MUtils.Get16Md5Str over args[1] + args[2] + appid + pf + a fixed key, uppercased. Other
    /// channels leave url untouched and return false.
    /// </summary>
    public static bool PlatformCustomLoginUrl(ref string url, object[] args)
    {
        if (platformType == PLATFORM_QQGAME_SDK)
        {
            string appid = QQGameHallSDK.APPID;
            string pf = QQGameHallSDK.PF;
            string sign = MUtils.Get16Md5Str(args[1].ToString() + args[2].ToString() + appid + pf + "YOUR_QQGAME_SIGN_KEY").ToUpper();
            url = string.Format(DownloadManager.loginServerInfo + Config.SDKQQGAMESDKLoginServerUrl, args[0].ToString(), args[1].ToString(),
                args[2].ToString(), appid, pf, "4", sign);
            return true;
        }
        return false;
    }

    /// <summary>
    /// QQ game hall builds its own order-id request URL; other channels leave url unchanged and
    /// return false.
    /// </summary>
    public static bool PlatformCustomOrderIdUrl(ref string url, ChargeTemplateVO chargeTemp)
    {
        if (platformType == PLATFORM_QQGAME_SDK)
        {
            url = QQGameHallSDK.mInstance.GetRequestOrdIDURL(chargeTemp);
            return true;
        }
        return false;
    }

    /// <summary>
    /// The charge tip panel uses a tip time of 0 and is skipped for QQ game hall.
    /// </summary>
    public static void ShowForceInputWhenStartCharge()
    {
        float forceTipTime = 0;
        if (platformType != PLATFORM_QQGAME_SDK)
        {
            ForceInputCtrl.ShowForceInputPanel(true, StormLocalization.Get("Call_Platform_Charge"), false, forceTipTime);
        }
    }

    public static string GetServiceCode()
    {
        if (platformType == PLATFORM_MINOLOR)
        {
            return MinoLorGameSdk.Gallenex_GetServiceCode();
        }
        return string.Empty;
    }

    /// <summary>
    /// QQ game hall responses have the form "&lt;orderId&gt;&amp;&lt;url&gt;": "123&amp;pay?x=1"
    /// gives orderId 123 and url "pay?x=1". Without '&amp;', IndexOf returns -1 and Substring
    /// throws, and a non-numeric id makes int.Parse throw FormatException. Other channels expect
    /// the whole response to parse as an integer.
    /// </summary>
    public static void ParseOrderId(ref int orderId,ref string url, string response)
    {
        if (platformType == PLATFORM_QQGAME_SDK)
        {
            var splitIndex = response.IndexOf('&');
            orderId = int.Parse(response.Substring(0, splitIndex));
            url = response.Substring(splitIndex + 1);
        }
        else
        {
            orderId = int.Parse(response);
            url = response;
        }
    }

    /// <summary>
    /// Returns false only for QQ game hall; every other channel needs user registration.
    /// </summary>
    public static bool IsNeedRegistUser()
    {
        if (platformType == PLATFORM_QQGAME_SDK)
        {
			return false;
        }
        return true;
    }
}
