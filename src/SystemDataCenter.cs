using System;
using System.Collections.Generic;

/// <summary>
/// Server clock and chat state. GC_System_Time hands over the server time (milliseconds since
/// 1970, UTC), the countdown to the next uniform refresh and the server's time zone; the server
/// time is then kept running from the local clock. Chat lines pushed by GC_WorldOut_Content are
/// kept per channel, the newest last.
/// </summary>
public class SystemDataCenter
{
	/// <summary>Server time (ms) carried by the last GC_System_Time.</summary>
	public static long receiveSerTimeMsgSerTime;
	/// <summary>Milliseconds to the next uniform refresh, as of receiveSerTimeMsgSerTime.</summary>
	public static long refreshCountDown;
	/// <summary>The server's zone, e.g. "GMT+08:00", as the last GC_System_Time gave it.</summary>
	public static string timeZone = string.Empty;
	/// <summary>Set when a server time arrives on a later server day than the one before.</summary>
	public static bool newDay;
	/// <summary>Smallest round trip seen, in the units of Now().</summary>
	public static long minProcessTime = long.MaxValue;
	/// <summary>Above 0 when this server was combined from others (names carry a "server." prefix).</summary>
	public static int isCombineServer;
	public static int freeChatTimes;
	public static string useHornRemainContent = string.Empty;
	public static DateTime worldRedPacketRequestTime;
	public static WorldOut curPickingRedInfo;
	public static bool hasNewClubMsg;
	public static List<WorldOut> worldChatList = new List<WorldOut>();
	public static List<WorldOut> clubChatList = new List<WorldOut>();
	public static List<WorldOut> teamChatList = new List<WorldOut>();
	public static List<WorldOut> redPacketList = new List<WorldOut>();

	private static long localMsAtReceive = LocalMs();

	private static long LocalMs()
	{
		return DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;
	}

	public static void ServerTime(GC_System_Time_Msg msg)
	{
		DateTime before = GetRemoteServerDateTime();
		bool hadTime = receiveSerTimeMsgSerTime > 0;
		receiveSerTimeMsgSerTime = msg.time;
		localMsAtReceive = LocalMs();
		refreshCountDown = msg.countDownTime;
		timeZone = msg.timeZone ?? string.Empty;
		newDay = hadTime && GetRemoteServerDateTime().Date > before.Date;
	}

	/// <summary>Current server time in milliseconds since 1970 (UTC).</summary>
	public static long GetServerTime()
	{
		return receiveSerTimeMsgSerTime + (LocalMs() - localMsAtReceive);
	}

	/// <summary>The running server time; request send and receive times are stamped with it.</summary>
	public static long Now()
	{
		return GetServerTime();
	}

	/// <summary>The current server time shown on this device's clock.</summary>
	public static DateTime GetServerDateTime()
	{
		return DateTimeOffset.FromUnixTimeMilliseconds(GetServerTime()).LocalDateTime;
	}

	/// <summary>The current server time on the server's own wall clock (its time zone).</summary>
	public static DateTime GetRemoteServerDateTime()
	{
		return DateTimeOffset.FromUnixTimeMilliseconds(GetServerTime()).UtcDateTime + ZoneOffset(timeZone);
	}

	/// <summary>Offset of a zone written like "GMT+8", "UTC+08:00" or "+0530"; zero when none is given.</summary>
	private static TimeSpan ZoneOffset(string zone)
	{
		if (string.IsNullOrEmpty(zone))
			return TimeSpan.Zero;
		int i = zone.IndexOfAny(new char[] { '+', '-' });
		if (i < 0)
			return TimeSpan.Zero;
		int sign = zone[i] == '-' ? -1 : 1;
		string rest = zone.Substring(i + 1).Replace(":", string.Empty);
		int hours, minutes = 0;
		if (rest.Length > 2)
		{
			int.TryParse(rest.Substring(0, rest.Length - 2), out hours);
			int.TryParse(rest.Substring(rest.Length - 2), out minutes);
		}
		else
		{
			int.TryParse(rest, out hours);
		}
		return new TimeSpan(sign * hours, sign * minutes, 0);
	}

	/// <summary>Milliseconds to the next uniform refresh, counted from the last server time message.</summary>
	public static long GetServerUniformRefreshCountDown()
	{
		return refreshCountDown;
	}

	public static void SetworldRedPacketRequestTime(long time)
	{
		worldRedPacketRequestTime = DateTimeOffset.FromUnixTimeMilliseconds(time).LocalDateTime;
		DynamicDataCenter.ReceiveData(EmDataType.worldRedPacketRequestTime, worldRedPacketRequestTime);
	}

	/// <summary>
	/// Files a pushed chat line by channel: world lines (a red packet when giftKey is set, kept in
	/// redPacketList too), club lines (flagging hasNewClubMsg) and team lines.
	/// </summary>
	public static void WorldOutContent(GC_WorldOut_Content_Msg msg)
	{
		WorldOut worldOut = msg.worldOut;
		if (worldOut == null)
			return;
		switch (worldOut.msgtype)
		{
			case (byte)EmTalkMsgType.World:
				worldChatList.Add(worldOut);
				if (worldOut.giftKey != 0)
					redPacketList.Add(worldOut);
				break;
			case (byte)ChatMessageType.Donation:
				clubChatList.Add(worldOut);
				hasNewClubMsg = true;
				break;
			case (byte)EmTalkMsgType.Team:
				teamChatList.Add(worldOut);
				break;
		}
	}

	/// <summary>A name shown with its club flag in front, or alone when the player has no club.</summary>
	public static string CombineClubAndName(string name, string clubFlag)
	{
		if (string.IsNullOrEmpty(clubFlag))
			return name;
		return clubFlag + " " + name;
	}

	/// <summary>A player of another server in a cross-server list, shown as "S{serverId}.name".</summary>
	public static string CombineLadderPlayerName(string name, int serverId)
	{
		if (serverId <= 0)
			return name;
		return "S" + serverId + "." + name;
	}

	/// <summary>
	/// True when a new name breaks the naming rule: '.' is kept for the server prefix that combined
	/// servers put before names, so a name may not hold one.
	/// </summary>
	public static bool IsConfirmRule(string name)
	{
		return !string.IsNullOrEmpty(name) && name.IndexOf('.') >= 0;
	}

	public static void RemoveAllDatas()
	{
		worldChatList.Clear();
		clubChatList.Clear();
		teamChatList.Clear();
		redPacketList.Clear();
		curPickingRedInfo = null;
		hasNewClubMsg = false;
		useHornRemainContent = string.Empty;
		freeChatTimes = 0;
		newDay = false;
	}
}
