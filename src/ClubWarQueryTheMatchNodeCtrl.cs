/*
 * Renders one slot of the club war bracket and holds the data behind it. The panel fills a
 * ClubWarQueryTheMatchNodeData for each slot, then passes it with a connector color to SetData.
 * SetData stores the data in myData and recolors both connector lines. Unless the node is hidden,
 * it then shows either the club's name, own-club mark and win/lose marks, or an empty placeholder.
 * The view buttons later read myData to check that both sides of a match are filled.
 */
using UnityEngine;

public class ClubWarQueryTheMatchNodeCtrl : MonoBehaviour
{
	private const string WIN_BG_NAME = "bg_winnerclub";
	private const string LOSE_BG_NAME = "bg_winnerclub";

	private const string GRAY_LINE_NAME = "line_Competition_gray";
	private const string BLUE_LINE_NAME = "line_Competition_grayblue";
	private const string YELLOW_LINE_NAME = "line_betting_01";

	/// <summary>
	/// With none, the line sprites stay as they are, because SetLine has no branch for it.
	/// </summary>
	public enum EmLineColor
	{
		none = 0,
		gray,
		blue,
		yellow,
	}

	public UISprite		line1Sprite;
	public UISprite		line2Sprite;

	/// <summary>
	/// Hidden nodes only get their connector lines updated; their groups, labels and marks are
	/// never touched.
	/// </summary>
	public bool			isHiddenNode = false;

	public GameObject	emptyGroup;

	public GameObject	fullGroup;
	public UISprite		bgSprite;
	public GameObject	selfMark;
	public UILabel		clubNameLabel;
	public GameObject	winMark;
	public GameObject	loseMark;

	public GameObject	emptyText1;
	public GameObject	emptyText2;

	/// <summary>
	/// Kept so the view buttons can read this slot's club id and name when they are clicked.
	/// </summary>
	[HideInInspector]
	public ClubWarQueryTheMatchNodeData		myData;

	public void SetData(ClubWarQueryTheMatchNodeData info, EmLineColor clr)
	{
		myData = info;

		SetLine(line1Sprite, clr);
		SetLine(line2Sprite, clr);

		if (isHiddenNode)
		{
			return;
		}

		// The empty and full groups are mutually exclusive, and isEmpty is true whenever clubId is
		// zero or below.
		emptyGroup.SetActive(info.isEmpty);
		fullGroup.SetActive(!info.isEmpty);
		if (fullGroup.activeSelf)
		{
			// 背景
			if (bgSprite != null)
			{
				if (info.winLose == EmWinLose.None)
				{
					bgSprite.spriteName = WIN_BG_NAME;
				}
				else
				{
					bgSprite.spriteName = info.winLose == EmWinLose.Win ? WIN_BG_NAME : LOSE_BG_NAME;
				}
			}
			selfMark.SetActive(info.clubId == ClubDataCenter.clubInfo.id);
			clubNameLabel.text = info.clubName;
			if (winMark != null)
			{
				// Because !isAlive on its own turns the lose mark on, a club with winLose Win but
				// isAlive false shows the lose mark and no win mark.
				winMark.SetActive(info.winLose == EmWinLose.Win && info.isAlive);
			}
			if (loseMark != null)
			{
				loseMark.SetActive(info.winLose == EmWinLose.Lose || !info.isAlive);
			}
		}
		else
		{
			if (bgSprite != null)
			{
				bgSprite.spriteName = WIN_BG_NAME;
			}

			GC_Show_Club_Fight_Info_Msg mMsgInfo = ClubWarDataCenter.clubWarData;
			if (emptyText1 != null)
			{
				// The first placeholder appears before the war opens or while round 1 is still
				// preparing; in every other state the second placeholder appears instead.
				emptyText1.SetActive(mMsgInfo.clubFightStatus == (int)EmClubWarStatus.Unopen || (mMsgInfo.round == 1 && mMsgInfo.roundStatus == (int)EmClubWarRoundStatus.Preparing));
			}
			if (emptyText1 != null && emptyText2 != null)
			{
				emptyText2.SetActive(!emptyText1.activeSelf);
			}
		}
	}

	/// <summary>
	/// Null lines are skipped, so nodes without connector sprites can still go through SetData.
	/// </summary>
	private void SetLine(UISprite line, EmLineColor clr)
	{
		if (line == null)
		{
			return;
		}

		if (clr == EmLineColor.gray)
		{
			line.spriteName = GRAY_LINE_NAME;
		}
		else if (clr == EmLineColor.blue)
		{
			line.spriteName = BLUE_LINE_NAME;
		}
		else if (clr == EmLineColor.yellow)
		{
			line.spriteName = YELLOW_LINE_NAME;
		}
	}
}


/// <summary>
/// Plain holder for one bracket slot; Init resets it before each fill and the Set overloads write
/// it.
/// </summary>
public class ClubWarQueryTheMatchNodeData
{
	public int		round;
	public int		group;

	public int		clubId;
	public string	clubName;
	public string	clubFlag;

	public EmWinLose	winLose;

	public bool		isAlive;

	/// <summary>
	/// Init's -1 marks an empty slot, and any positive id counts as filled.
	/// </summary>
	public bool isEmpty
	{
		get
		{
			return clubId <= 0;
		}
	}

	/// <summary>
	/// Clears only the club id and alive flag; the name, flag and winLose from the previous fill
	/// remain, and isEmpty is what tells readers to ignore them.
	/// </summary>
	public void Init(int r, int g)
	{
		round = r;
		group = g;

		clubId = -1;
		isAlive = false;
	}

	public void Set(int _clubId, string _clubName, string _clubFlag, EmWinLose wl)
	{
		clubId = _clubId;
		clubName = _clubName;
		clubFlag = _clubFlag;

		winLose = wl;
	}

	/// <summary>
	/// Works out the outcome from the match's winner id. A winner id of 0 or less means undecided
	/// (None); otherwise the result is Win when it equals this club's id and Lose for any other
	/// club. Example: club 103 with winClubId 105 gets Lose.
	/// </summary>
	public void Set(int _clubId, string _clubName, string _clubFlag, int winClubId)
	{
		EmWinLose winLose = EmWinLose.None;
		if (winClubId > 0)
		{
			winLose = winClubId == _clubId ? EmWinLose.Win : EmWinLose.Lose;
		}
		Set(_clubId, _clubName, _clubFlag, winLose);
	}
}
