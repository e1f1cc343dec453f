/*
 * Shows the club war bracket: eight first-round slots, four second-round slots, two third-round
 * slots, the current champion and the previous champion's name. On open, Init resets every slot
 * and sets each view button's round. CreateDataStruct then maps the match message, or generated
 * debug data, onto the slot arrays, decides the champion and marks which first-round clubs are
 * still in play. SetData then pushes each slot and its connector color to the node controllers and
 * refreshes the view buttons. Init must run before CreateDataStruct, because the latter indexes
 * the preallocated arrays and only writes the slots it has matches for.
 */
using UnityEngine;

public class ClubWarQueryTheMatchPanel : UIPanelCtrlBase
{
	public ClubWarQueryTheMatchNodeCtrl[]		round1NodeCtrlArray;
	public ClubWarQueryTheMatchNodeCtrl[]		round2NodeCtrlArray;
	public ClubWarQueryTheMatchNodeCtrl[]		round3NodeCtrlArray;
	public ClubWarQueryTheMatchNodeCtrl			championNodeCtrl;
	public ClubNameCtrl							lastChampionNameCtrl;

	public ClubWarQueryTheMatchViewBtn[]		round1ViewBtnArray;
	public ClubWarQueryTheMatchViewBtn[]		round2ViewBtnArray;
	public ClubWarQueryTheMatchViewBtn[]		round3ViewBtnArray;

	/// <summary>
	/// Each array is laid out in pairs: slots 2g-2 and 2g-1 are the two sides of group g in that
	/// round.
	/// </summary>
	private ClubWarQueryTheMatchNodeData[]		round1DataArray;
	private ClubWarQueryTheMatchNodeData[]		round2DataArray;
	private ClubWarQueryTheMatchNodeData[]		round3DataArray;
	private ClubWarQueryTheMatchNodeData			curChampionData;
	private ClubWarQueryTheMatchNodeData			lastChampionData;

	#region Debug
	/// <summary>
	/// Inputs for GetDebugData, editable in the inspector; the counts cap how many matches each
	/// round generates.
	/// </summary>
	public int			testR1Num = 4;
	public int			testR2Num = 2;
	public int			testR3Num = 1;
	public int[]		round1Clubs = new int[] { 101, 102, 103, 104, 105, 106, 107, 108 };
	public int[]		round1WinClubs = new int[] { 101, 103, 105, 107 };
	public int[]		round2Clubs = new int[] { 101, 103, 105, 107 };
	public int[]		round2WinClubs = new int[] { 103, 107 };
	public int[]		round3Clubs = new int[] { 103, 107 };
	public int[]		round3WinClubs = new int[] { 104 };
	public int[]		round4Clubs = new int[] { 104 };
	#endregion
	protected override void _OnOpen (params object[] obj)
	{
		// The arrays are allocated once and reused across openings, so every slot is reset here;
		// otherwise values from the last opening would remain.
		Init();

		if (ClubWarDebugTool.isInDebugMode)
		{
			// 测试
			CreateDataStruct(GetDebugData());
		}
		else
		{
			// 真实数据
			CreateDataStruct(obj[0] as GC_Club_Fight_Match_Info_Msg);
		}
		// SetData reads the arrays filled above, so it must come after CreateDataStruct.
		SetData();
	}

	protected override void _OnClose()
	{
	}

	/// <summary>
	/// 初始化变量
	/// </summary>
	private void Init()
	{
		if (round1DataArray == null)
		{
			round1DataArray = Init_CreateNodeArray(8);
		}
		if (round2DataArray == null)
		{
			round2DataArray = Init_CreateNodeArray(4);
		}
		if (round3DataArray == null)
		{
			round3DataArray = Init_CreateNodeArray(2);
		}
		if (curChampionData == null)
		{
			curChampionData = new ClubWarQueryTheMatchNodeData();
		}
		if (lastChampionData == null)
		{
			lastChampionData = new ClubWarQueryTheMatchNodeData();
		}

		Init_ClearNodeArray(1, round1DataArray);
		Init_ClearNodeArray(2, round2DataArray);
		Init_ClearNodeArray(3, round3DataArray);
		// The champion slot gets round 4 and the previous champion round 5, past the three bracket
		// rounds.
		curChampionData.Init(4, 1);
		lastChampionData.Init(5, 1);

		for (int i = 0; i < round1ViewBtnArray.Length; ++i)
		{
			round1ViewBtnArray[i].Init(1);
		}
		for (int i = 0; i < round2ViewBtnArray.Length; ++i)
		{
			round2ViewBtnArray[i].Init(2);
		}
		for (int i = 0; i < round3ViewBtnArray.Length; ++i)
		{
			round3ViewBtnArray[i].Init(3);
		}
	}

	private void Init_ClearNodeArray(int round, ClubWarQueryTheMatchNodeData[] array)
	{
		for (int i = 0; i < array.Length; ++i)
		{
			// Each group has two slots, so the group number is i / 2 + 1: slots 0-1 are group 1
			// and slots 6-7 are group 4.
			array[i].Init(round, (i / 2) + 1);
		}
	}

	private ClubWarQueryTheMatchNodeData[] Init_CreateNodeArray(int length)
	{
		ClubWarQueryTheMatchNodeData[] retArray = new ClubWarQueryTheMatchNodeData[length];
		for (int i = 0; i < length; ++i)
		{
			ClubWarQueryTheMatchNodeData item = new ClubWarQueryTheMatchNodeData();
			retArray[i] = item;
		}
		return retArray;
	}

	/// <summary>
	/// 创建数据结构
	/// </summary>
	/// <param name="msg"></param>
	private void CreateDataStruct(GC_Club_Fight_Match_Info_Msg msg)
	{
		//1,解析信息，转换到相应的data上
		int maxRound = 0;//最大场次标记
		// Each match fills the left slot of its group and, when a second club exists, the right
		// slot; rounds outside 1 to 3 are skipped. groupId must be 1-based and within the round's
		// group count, or the index falls outside the array.
		foreach (var match in msg.matchInfos)
		{
			ClubWarQueryTheMatchNodeData[] t = null;
			if (match.round == 1)
			{
				t = round1DataArray;
			}
			else if (match.round == 2)
			{
				t = round2DataArray;
			}
			else if (match.round == 3)
			{
				t = round3DataArray;
			}
			else
			{
				continue;
			}

			// Example: round 2 with groupId 2 puts clubId1 in slot 2 and clubId2 in slot 3.
			ClubWarQueryTheMatchNodeData tmpData = t[(match.groupId - 1) * 2];
			//1左对战
			tmpData.Set(match.clubId1, match.clubName1, match.clubFlag1, match.winClubId);
			//2右对战
			if (match.clubId2 > 0)
			{
				// Only reached when a second club exists; otherwise the right slot keeps the empty
				// state it got from Init.
				tmpData = t[(match.groupId - 1) * 2 + 1];
				tmpData.Set(match.clubId2, match.clubName2, match.clubFlag2, match.winClubId);
			}
			//3最大场次标记
			if (match.round > maxRound)
			{
				maxRound = match.round;
			}
		}

		//2,判断冠军场是否要修正
		if (ClubWarDataCenter.clubWarData.clubFightStatus == (int)EmClubWarStatus.Finished && msg.matchInfos.Count == 3)
		{
			// Runs when the war has finished with exactly three matches. It takes round-2 slot 0
			// if that slot won, otherwise slot 1, and writes that club as a winner into
			// third-round slot 1, which the champion step below reads.
			ClubWarQueryTheMatchNodeData tmpData = round2DataArray[0];
			if (tmpData.winLose != EmWinLose.Win)
			{
				tmpData = round2DataArray[1];
			}
			round3DataArray[1].Set(tmpData.clubId, tmpData.clubName, tmpData.clubFlag, EmWinLose.Win);
			maxRound = 3;
		}

		//3,判断是否需要设置冠军
		ClubWarQueryTheMatchNodeData championMatch = round3DataArray[1];
		// The champion is decided from third-round slot 1: if that club won, it is champion; if it
		// lost, the club in slot 0 is taken instead. Either way maxRound becomes 4, so the alive
		// check compares only against the champion.
		if (!championMatch.isEmpty && championMatch.winLose != EmWinLose.None)
		{
			if (championMatch.winLose == EmWinLose.Win)
			{
				curChampionData.Set(championMatch.clubId, championMatch.clubName, championMatch.clubFlag, championMatch.winLose);
			}
			else
			{
				championMatch = round3DataArray[0];
				curChampionData.Set(championMatch.clubId, championMatch.clubName, championMatch.clubFlag, championMatch.winLose);
			}
			maxRound = 4;
		}

		//4,判断一轮的成员是否还存活，成员出现的最后一轮，就是其最终位置
		for (int i = 0; i < round1DataArray.Length; ++i)
		{
			ClubWarQueryTheMatchNodeData[] lastRoundArray = null;
			ClubWarQueryTheMatchNodeData one = round1DataArray[i];
			if (one.isEmpty)
			{
				continue;
			}
			// With maxRound 4, the only first-round club that stays alive is the one whose id
			// equals the champion's.
			if (maxRound == 4)
			{
				one.isAlive = (one.clubId == curChampionData.clubId);
			}
			else
			{
				// Otherwise a first-round club is alive when its id appears anywhere in the
				// deepest round reached. With maxRound 1, every filled first-round club finds
				// itself and is alive. With maxRound 0, the club is skipped and isAlive keeps
				// Init's false.
				if (maxRound == 3)
				{
					lastRoundArray = round3DataArray;
				}
				else if (maxRound == 2)
				{
					lastRoundArray = round2DataArray;
				}
				else if (maxRound == 1)
				{
					lastRoundArray = round1DataArray;
				}
				else
				{
					continue;
				}
				for (int j = 0; j < lastRoundArray.Length; ++j)
				{
					if (one.clubId == lastRoundArray[j].clubId)
					{
						one.isAlive = true;
						break;
					}
				}
			}
		}

		//5,头一届的冠军处理
		if (!string.IsNullOrEmpty(msg.clubName))
		{
			// Any positive id makes isEmpty false, which SetData checks before showing the
			// previous champion's name; an empty or null name leaves the slot empty, so it is
			// hidden.
			lastChampionData.Set(1, msg.clubName, null, EmWinLose.None);
		}
	}

	/// <summary>
	/// 设置数据
	/// </summary>
	public void SetData()
	{
		//1,设置选手框
		SetNodeCtrlArray(round1NodeCtrlArray, round1DataArray);
		SetNodeCtrlArray(round2NodeCtrlArray, round2DataArray);
		SetNodeCtrlArray(round3NodeCtrlArray, round3DataArray);

		// Passing none leaves the champion node's line sprites untouched.
		championNodeCtrl.SetData(curChampionData, ClubWarQueryTheMatchNodeCtrl.EmLineColor.none);
		if (lastChampionData.isEmpty)
		{
			lastChampionNameCtrl.gameObject.SetActive(false);
		}
		else
		{
			lastChampionNameCtrl.gameObject.SetActive(true);
			lastChampionNameCtrl.SetData(lastChampionData.clubName, -1, 0, false);
		}

		//2,设置观看按钮
		for (int i = 0; i < round1ViewBtnArray.Length; ++i)
		{
			// Each button decides its state from the current round in ClubWarDataCenter, not from
			// the slot data.
			round1ViewBtnArray[i].Set();
		}
		for (int i = 0; i < round2ViewBtnArray.Length; ++i)
		{
			round2ViewBtnArray[i].Set();
		}
		for (int i = 0; i < round3ViewBtnArray.Length; ++i)
		{
			round3ViewBtnArray[i].Set();
		}
	}

	/// <summary>
	/// 设置节点
	/// </summary>
	private void SetNodeCtrlArray(ClubWarQueryTheMatchNodeCtrl[] ctrlArray, ClubWarQueryTheMatchNodeData[] dataArray)
	{
		// Loops over the controller array, so the data array must be at least as long. Colors:
		// gray when the slot is empty or undecided; for a loser, blue in round 2 and gray
		// otherwise; for a winner, yellow when its club also sits in a third-round slot, else
		// blue. Example: club 103 winning round 1 and listed in round 3 gets yellow, while club
		// 101 winning round 1 but absent from round 3 gets blue.
		for (int i = 0; i < ctrlArray.Length; ++i)
		{
			ClubWarQueryTheMatchNodeData data = dataArray[i];
			ClubWarQueryTheMatchNodeCtrl.EmLineColor clr = ClubWarQueryTheMatchNodeCtrl.EmLineColor.none;
			if (data.isEmpty || data.winLose == EmWinLose.None)
			{
				clr = ClubWarQueryTheMatchNodeCtrl.EmLineColor.gray;
			}
			else if (data.winLose == EmWinLose.Lose)
			{
				if (data.round == 2)
				{
					clr = ClubWarQueryTheMatchNodeCtrl.EmLineColor.blue;
				}
				else
				{
					clr = ClubWarQueryTheMatchNodeCtrl.EmLineColor.gray;
				}
			}
			else
			{
				if (!data.isEmpty)
				{
					bool isYellow = false;
					for (int j = 0; j < round3DataArray.Length; ++j)
					{
						if (!round3DataArray[j].isEmpty && round3DataArray[j].clubId == data.clubId)
						{
							isYellow = true;
							break;
						}
					}
					if (isYellow)
					{
						clr = ClubWarQueryTheMatchNodeCtrl.EmLineColor.yellow;
					}
					else
					{
						clr = ClubWarQueryTheMatchNodeCtrl.EmLineColor.blue;
					}
				}
			}
			ctrlArray[i].SetData(data, clr);
		}
	}

	#region Debug
	/// <summary>
	/// Builds a match message from the inspector arrays. Each match takes the next two ids from the
	/// round's club array and its winner from the win array at the group's index, so each club
	/// array needs twice as many entries as matches generated. Example: round 1 group 2 pairs 103
	/// with 104, winner 103.
	/// </summary>
	private GC_Club_Fight_Match_Info_Msg GetDebugData()
	{
		GC_Club_Fight_Match_Info_Msg msg = new GC_Club_Fight_Match_Info_Msg();

		// An empty name keeps the previous champion slot empty, so it stays hidden.
		msg.clubName = string.Empty;

		#region 一轮
		Debug.LogError("创建第一轮比赛测试数据");
		int[] cArray = round1Clubs;
		int[] wArray = round1WinClubs;
		int idx = 0;
		for (int i = 1; i <= 4 && i <= testR1Num; ++i)
		{
			MatchInfo info = new MatchInfo();

			info.clubId1 = cArray[idx++];
			info.clubId2 = cArray[idx++];
			info.clubName1 = "一轮测试" + info.clubId1;
			info.clubName2 = "一轮测试" + info.clubId2;
			info.round = 1;
			info.groupId = (byte)i;
			info.winClubId = wArray[i - 1];

			msg.matchInfos.Add(info);
		}
		#endregion

		#region 二轮
		Debug.LogError("创建第二轮比赛测试数据");
		cArray = round2Clubs;
		wArray = round2WinClubs;
		idx = 0;
		for (int i = 1; i <= 2 && i <= testR2Num; ++i)
		{
			MatchInfo info = new MatchInfo();

			info.clubId1 = cArray[idx++];
			info.clubId2 = cArray[idx++];
			info.clubName1 = "二轮测试" + info.clubId1;
			info.clubName2 = "二轮测试" + info.clubId2;
			info.round = 2;
			info.groupId = (byte)i;
			info.winClubId = wArray[i - 1];

			msg.matchInfos.Add(info);
		}
		#endregion

		#region 三轮
		Debug.LogError("创建第三轮比赛测试数据");
		cArray = round3Clubs;
		wArray = round3WinClubs;
		idx = 0;
		for (int i = 1; i <= 1 && i <= testR3Num; ++i)
		{
			MatchInfo info = new MatchInfo();

			info.clubId1 = cArray[idx++];
			info.clubId2 = cArray[idx++];
			info.clubName1 = "三轮测试" + info.clubId1;
			info.clubName2 = "三轮测试" + info.clubId2;
			info.round = 3;
			info.groupId = (byte)i;
			info.winClubId = wArray[i - 1];

			msg.matchInfos.Add(info);
		}
		#endregion

		return msg;
	}
	#endregion
}
