/*
 * Shows one club war match: both clubs' names and stars, and a grid of individual fights. SetData
 * takes the match from the message or from debug data, and swaps the two sides in place when the
 * player's club is the second one. It then publishes the match through the static clubMatchInfo so
 * each row can orient itself, sorts the fights newest first and fills the grid.
 */
using System;
using UnityEngine;

public class ClubWarSituationPanel : UIPanelCtrlBase
{
	public UILabel		myClubName;
	public UILabel		myClubStar;
	public GameObject	selfMark;
	public UILabel		enemyClubName;
	public UILabel		enemyClubStar;

	public UISuperGrid	situdationGrid;
	public ClubWarSituationItemCtrl situationItemPrefab;

	/// <summary>
	/// Static so ClubWarSituationItemCtrl can read it; it has to be set before the grid creates
	/// rows, which SetData does.
	/// </summary>
	public static MatchInfo clubMatchInfo = null;
	protected override void _OnOpen (params object[] obj)
	{
		if (ClubWarDebugTool.isInDebugMode)
		{
			SetData(GetDebugData());
		}
		else
		{
			SetData(obj[0] as GC_Club_Fight_Info_Msg);
		}
	}

	protected override void _OnClose ()
	{
	}

	public void SetData(GC_Club_Fight_Info_Msg msg)
	{
		// When the war data is absent, nothing is shown and clubMatchInfo keeps whatever it held
		// before.
		if (ClubWarDataCenter.clubWarData == null)
		{
			return;
		}

		//1,两方是否置换
		clubMatchInfo = msg.matchInfos;
		if (clubMatchInfo.clubId2 == ClubDataCenter.clubInfo.id)
		{
			// The swap writes into the message's own MatchInfo, so afterwards the message itself
			// holds the player's club as side 1.
			SwitchBothSide(clubMatchInfo); 
		}
		
		//2,信息上配
		myClubName.text = clubMatchInfo.clubName1;
		myClubStar.text = clubMatchInfo.star1.ToString();
		// True after a swap; if the player's club is on neither side, no swap happens and the mark
		// stays off.
		selfMark.SetActive(clubMatchInfo.clubId1 == ClubDataCenter.clubInfo.id);
		enemyClubName.text = clubMatchInfo.clubName2;
		enemyClubStar.text = clubMatchInfo.star2.ToString();
		
		//3.战报上配
		msg.fightInfo.Sort(SortByTime);
		// Rows are built after the sort, so the grid lists fights newest first.
		situdationGrid.SetInfoList<FightInfo>(msg.fightInfo, situationItemPrefab.gameObject);
	}

	/// <summary>
	/// 按时间降序
	/// </summary>
	/// <param name="info1"></param>
	/// <param name="info2"></param>
	/// <returns></returns>
	public static int SortByTime(FightInfo info1, FightInfo info2)
	{
		// Comparing info2 with info1 reverses the ascending order; times 60009 and 60000 sort with
		// 60009 first.
		return info2.time.CompareTo(info1.time);
	}

	/// <summary>
	/// 两方置换 目的是始终让自己在左
	/// </summary>
	/// <param name="info"></param>
	private void SwitchBothSide(MatchInfo info)
	{
		int	   id  = info.clubId1;
		string nm  = info.clubName1;
		int	   st  = info.star1;
		string flg = info.clubFlag1;

		info.clubId1    = info.clubId2;
		info.clubName1  = info.clubName2;
		info.star1      = info.star2;
		info.clubFlag1  = info.clubFlag2;

		info.clubId2    = id;
		info.clubName2  = nm;
		info.star2      = st;
		info.clubFlag2  = flg;
	}

	public void OnHelpBtnClicked()
	{
		UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("ClubWarSituationPanel_Help"));
	}

	#region Debug调试
	/// <summary>
	/// Ten fights, all credited to club 1, which is the left club, so every row shows the left side
	/// attacking.
	/// </summary>
	private GC_Club_Fight_Info_Msg GetDebugData()
	{
		GC_Club_Fight_Info_Msg msg = new GC_Club_Fight_Info_Msg();

		for (int i = 0; i < 10; ++i)
		{
			FightInfo info = new FightInfo();
			info.name = "己方" + i;
			info.uName = "对方" + i;
			info.vipLv = (byte)i;
			info.uVipLv = (byte)i;
			info.cludId = 1;
			info.time = 60000 + i;

			msg.fightInfo.Add(info);
		}
		MatchInfo matchInfo = msg.matchInfos;
		matchInfo.clubId1 = 1;
		matchInfo.clubName1 = "己方";
		matchInfo.star1 = 30;
		matchInfo.clubFlag1 = string.Empty;
		matchInfo.clubId2 = 2;
		matchInfo.clubName2 = "对方";
		matchInfo.star2 = 40;
		matchInfo.clubFlag2 = string.Empty;
		return msg;
	}
	#endregion
}
