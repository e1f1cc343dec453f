/*
 * Keeps the player's graphics quality, battle-number display and push-notification choice in
 * static fields, applies each to the runtime system that uses it, and stores them through
 * PlayerPrefs. Each setter applies its value on every call but writes to PlayerPrefs only when the
 * value changes, and SaveData always writes all three together. LoadData reads the stored ints
 * (defaults 0, 1 and 1) into the fields and then passes them through the setters, so the runtime
 * systems match the saved state; because the field already holds the value, the setter sees no
 * change and does not save again.
 */
using System;
using System.Reflection;
using UnityEngine;

public class GameSettingData
{
	/// <summary>
	/// LoadData replaces these initial values with the stored ones.
	/// </summary>
	private static ShowBattleNumberType showBattleNumberType = ShowBattleNumberType.SHOW;

	private static GameGraphicsType gameGraphicsType;

	private static PushMessageStatus enablePushMessage = PushMessageStatus.ENABLE;

	public static string AnnouncementSave;

	public static GameGraphicsType GetGameGraphicsType
	{
		get
		{
			return GameSettingData.gameGraphicsType;
		}
	}

	public static void SetGraphicsType(GameGraphicsType graphics)
	{
		// The particle flag is set before the change check, so the call from LoadData still
		// applies it even though the field already holds the value.
		ParticleQualityManager.lowQuality = (graphics == GameGraphicsType.LOW);
		if (GameSettingData.gameGraphicsType != graphics)
		{
			GameSettingData.gameGraphicsType = graphics;
			GameSettingData.SaveData();
		}
	}

	public static ShowBattleNumberType GetShowBattleNumberType
	{
		get
		{
			return GameSettingData.showBattleNumberType;
		}
	}

	public static void SetBattleNumberType(ShowBattleNumberType battleNumberType)
	{
		// BattleTip receives the enum as its integer value.
		BattleTip.showDamageType = (int)battleNumberType;
		if (GameSettingData.showBattleNumberType != battleNumberType)
		{
			GameSettingData.showBattleNumberType = battleNumberType;
			GameSettingData.SaveData();
		}
	}

	public static void SetPushMesageType(PushMessageStatus type)
	{
		NotificationManager.GetInstance().EableNotification = (type == PushMessageStatus.ENABLE);
		// The flag just set is read back; a disabled state cancels all pending notifications on
		// every call, not only when the status changes.
		if (!NotificationManager.GetInstance().EableNotification)
		{
			NotificationManager.GetInstance().CancelAllNotify();
		}
		if (GameSettingData.enablePushMessage != type)
		{
			GameSettingData.enablePushMessage = type;
			GameSettingData.SaveData();
		}
	}

	public static void LoadData()
	{
		GameSettingData.gameGraphicsType = (GameGraphicsType)PlayerPrefs.GetInt("GameGraphicsType", 0);
		GameSettingData.SetGraphicsType(GameSettingData.gameGraphicsType);
		GameSettingData.showBattleNumberType = (ShowBattleNumberType)PlayerPrefs.GetInt("ShowBattleNumberType", 1);
		GameSettingData.SetBattleNumberType(GameSettingData.showBattleNumberType);
		// The icon index is only read here; SaveData does not write it.
		Main.myIcon = PlayerPrefs.GetInt("MyIcon", 0);
		GameSettingData.enablePushMessage = (PushMessageStatus)PlayerPrefs.GetInt("PushMessageStatus", 1);
		GameSettingData.SetPushMesageType(GameSettingData.enablePushMessage);
	}

	public static void SaveData()
	{
		PlayerPrefs.SetInt("GameGraphicsType", (int)GameSettingData.gameGraphicsType);
		PlayerPrefs.SetInt("ShowBattleNumberType", (int)GameSettingData.showBattleNumberType);
		PlayerPrefs.SetInt("PushMessageStatus", (int)GameSettingData.enablePushMessage);
		PlayerPrefs.Save();
	}

	public static void PrintSystemInfo()
	{
		Type typeFromHandle = typeof(SystemInfo);
		PropertyInfo[] properties = typeFromHandle.GetProperties();
		string text = "[System Info]\n";
		PropertyInfo[] array = properties;
		for (int i = 0; i < array.Length; i++)
		{
			PropertyInfo propertyInfo = array[i];
			// Static properties are read with a null target, and each becomes one indented
			// name=value line.
			text += string.Format("  {0}={1}\n", propertyInfo.Name, propertyInfo.GetValue(null, null));
		}
		Debug.Log(text);
	}

	public static bool CheckDevicesSupport()
	{
		// Both the core count and the memory size must reach their Config limits; falling short on
		// either returns false.
		return SystemInfo.processorCount >= Config.limitProcessorCount && SystemInfo.systemMemorySize >= Config.limitMemory;
	}
}
