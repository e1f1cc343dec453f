using System;
using System.Collections.Generic;
using UnityEngine;

public class ServerTimer
{
	/// <summary>
	/// Callbacks receive the key and the milliseconds left until the entry's execute time on each
	/// update, or 0 on the update where the entry fires.
	/// </summary>
	public delegate void timeDelegate(double time, string key);
	
	
	static DateTime serverDateTime;
	
	static List<timeData> timeDataList = new List<timeData>();
	
	/// <summary>
	/// Removal requests are queued here and applied at the start of UpdateServerTimer, so the loop
	/// never loses entries to them mid-iteration.
	/// </summary>
	static List<string> deleteKeyList = new List<string>();
	
	public ServerTimer()
	{
	}
	
	public static void UpdateServerTimer()
	{
		if(deleteKeyList.Count > 0)
		{
			for (int i = 0; i < deleteKeyList.Count; i++)
			{
				ListRemoveItem(timeDataList, deleteKeyList[i]);
			}
			
			deleteKeyList.Clear();
		}
		
		
		if(timeDataList.Count <= 0)
			return;
		serverDateTime = SystemDataCenter.GetServerDateTime();
		
		for (int i = 0; i < timeDataList.Count; i++)
		{
			// The comparison is strict, so an entry due exactly now gets 0 remaining through the
			// else branch and fires on the next update.
			if(timeDataList[i].executeDateTime < serverDateTime)
			{
				timeData data = timeDataList[i];
				data.timedele(0, data.key);
				
				// The lookup is by reference because timeData does not override Equals. The
				// callback may have added entries, so this one is found again before its index is
				// trusted.
				int index = timeDataList.IndexOf(data);
				if(index < 0)
				{
					// The callback replaced this entry; the next one has moved into this slot.
					i--;
					continue;
				}
				i = index;
				
				if(timeDataList[i].isRemove)
				{
					deleteKeyList.Add(timeDataList[i].key);
				}
				else
				{
					// A repeating entry restarts from the current server time, not from its old
					// execute time: with a delay of 2 seconds, an entry fired at 10:00:06 next
					// fires after 10:00:08.
					timeDataList[i].executeDateTime = serverDateTime.AddSeconds(timeDataList[i].delaySeconds);
				}
			}
			else
			{
				// For example, an execute time of 10:00:05 and a server time of 10:00:02 pass
				// 3000.
				timeDataList[i].timedele((timeDataList[i].executeDateTime - serverDateTime).TotalMilliseconds, timeDataList[i].key);
			}
		}
	}
	
	public static void OnApplicationPause()
	{
		serverDateTime = SystemDataCenter.GetServerDateTime();
	}
	
	public static void AddExecuteTimeList(string tempKey, timeDelegate tempTimeDele, DateTime tempExecuteDateTime, double tempDelaySeconds = 0, bool tempIsRemove = true)
	{
		timeData timerData = new timeData(tempKey, tempTimeDele, tempExecuteDateTime, tempDelaySeconds, tempIsRemove);
		
		// Re-adding a key cancels any removal still queued for it, so the new entry survives the
		// next update.
		deleteKeyList.RemoveAll(k => string.Equals(k, tempKey));
		
		ListAddItem(timeDataList, timerData);
	}
	
	public static void RemoveExecuteTimeKey(string key)
	{
		// Entries still visited later in the current loop are called once more before the removal
		// applies.
		deleteKeyList.Add(key);
	}
	
	
	
	static int ListContainsItem(List<timeData> list, timeData timerData)
	{
		int index;
		index = -1;
		for (int i = 0; i < list.Count; i++)
		{
			if(string.Equals(list[i].key, timerData.key))
			{
				index = i;
				break;
			}
		}
		
		return index;
	}
	
	static int ListContainsItem(List<timeData> list, string key)
	{
		int index;
		index = -1;
		for (int i = 0; i < list.Count; i++)
		{
			if(string.Equals(list[i].key, key))
			{
				index = i;
				break;
			}
		}
		
		return index;
	}
	
	/// <summary>
	/// Replacing an entry moves it to the end of the list.
	/// </summary>
	static void ListAddItem(List<timeData> list, timeData timerData)
	{
		int index = ListContainsItem(list, timerData);
		
		if(index >= 0)
		{
			list.RemoveAt(index);
			
			list.Add(timerData);
		}
		else
		{
			list.Add(timerData);
		}
	}
	
	static void ListRemoveItem(List<timeData> list, string key)
	{
		int index = ListContainsItem(list, key);
		
		if(index >= 0)
		{
			list.RemoveAt(index);
		}
	}


	
	class timeData
	{
		public string key;
		public timeDelegate timedele;
		public DateTime executeDateTime;
		public double delaySeconds;
		public bool isRemove;
		
		public timeData(string tempKey, timeDelegate tempTimeDele, DateTime tempExecuteDateTime, double tempDelaySeconds, bool tempIsRemove)
		{
			key = tempKey;
			timedele = tempTimeDele;
			executeDateTime = tempExecuteDateTime;
			delaySeconds = tempDelaySeconds;
			isRemove = tempIsRemove;
		}
	}
	
}
