/*
 * Provides the game's analytics reporting calls (login, levels, items, coins, payments) through
 * one shared instance that callers get from GetInstance. A static bridge object, built from a Java
 * class name, serves calls into the Android side. The init, server and level methods read their
 * inputs from the downloaded settings, the selected game server and the role data.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataEyeUtil
{
	private const string DATAEYE_SDK_JAVA_CLASS = "com.dratavo.fblx.DataEyeUtil";

	/// <summary>
	/// These fields are separate from the same-named parameters of DataEyeRecordPay, which hide
	/// them inside that method.
	/// </summary>
	private string orderId;
	private string productId;
	private double currencyAmount;

	private static DataEyeUtil _instance;
	private ChargeTemplateVO chargeTemp;

	/// <summary>
	/// Defaults for payment records: an ISO 4217 currency code and a fixed payment-type label.
	/// </summary>
	private string currencyType = "CNY";
	private string paymentType = "UNKNOW";

	/// <summary>
	/// Being static, the bridge is created once when the type is initialised, before any instance
	/// exists, and every instance shares it.
	/// </summary>
	private static CSharpCallJavaBridge bridge = new CSharpCallJavaBridge (DATAEYE_SDK_JAVA_CLASS);
	
	public DataEyeUtil ()
	{
	}
	
	/// <summary>
	/// The first call creates the instance and later calls return the same object; the constructor
	/// stays public, so other instances can still be made.
	/// </summary>
	public static DataEyeUtil GetInstance ()
	{
		if (_instance == null) {
			_instance = new DataEyeUtil ();
		}
		
		return _instance;
	}
	
	public void DataEyeInit ()
	{
		
		// Both values come from the downloaded settings, looked up by key.
		string dataEyeAppKey = DownloadManager.GetSettingParam ("dataEyeAppKey");
		string dataEyeChannelId = DownloadManager.GetSettingParam ("dataEyeChannelId");
		

	}
	

	public void DataEyeLogin (string accountId)
	{

	}
	

	public void DataEyeLogout ()
	{

	}

	

	public void DataEyeRoleGameServer ()
	{
		// Needs a current server to be selected: a null result throws on serverID.
		GameServerVO curGameServer = LevelManagerLogin.GetEffectServerInfo ();
		string gameserver = curGameServer.serverID.ToString ();

	}
	

	public void DataEyeRoleLeve ()
	{
		// Needs the player info to be loaded.
		int level = RoleDataCenter.GetLevel ();

	}

	public void DataEyeLevelBegin (string levelId)
	{

	}

	public void DataEyeLevelComplete (string levelId)
	{

	}
	public void DataEyeLevelFail (string levelId, string reason)
	{

	}

	public void DataEyeTaskComplete (string taskId)
	{

	}
	

	public void DataEyeItemBuy (int itemId, int itemType, int itemCnt, int vituralCurrencyCount, int currencyType, string consumePoint)
	{

	}
	

	public void DataEyeItemGet (string itemId, string itemType, int itemCnt, string reason)
	{

	}
	

	public void DataEyeItemConsume (string itemId, string itemType, int itemCnt, string reason)
	{

	}

	public void DataEyeSetCoin ()
	{

	}
	

	public void DataEyeCoinNum (long coinNum, string coinType)
	{

	}
	

	public void DataEyeCoinGain (string reason, string coinType, long gain, long left)
	{

	}
	

	public void DataEyeCoinLost (string reason, string coinType, long lost, long left)
	{

	}


	public void DataEyeRecordPay (string orderId, string productId, double currencyAmount)
	{

	}
	

	public void DataEyePay ()
	{

	}


	/// <summary>
	/// These overloads take rewards in whatever form the caller has: a list, a single reward, a
	/// type and count, charge rewards or a server result message.
	/// </summary>
	public void DataEyeCoinGain (string reason, List<RewardData> rewardList)
	{
	}

	public void DataEyeCoinGain (string reason, RewardData rewardData)
	{
	}
	
	public void DataEyeCoinGain (string reason, int coinType, int coinCount)
	{
	}

	public void DataEyeCoinGain (string reason, List<ChargeFeeRewardBean> chargeFeeRewardList)
	{
	}

	public void DataEyeCoinGain (GC_War_End_Msg msg)
	{
	}

	public void DataEyeCoinGain (GC_Play_TurnTable_Msg msg)
	{
	}

	public void DataEyeCoinGain (GC_Lottery_Msg msg)
	{
	}

	public void DataEyeCoinGain (GC_Grab_Result_Msg msg)
	{
	}

	public void DataEyeRecordCharge (ChargeTemplateVO chargeTemp)
	{

	}

	public void DataEyeCoinLost (string reason, int coinType, int coinCount)
	{
	}
}
