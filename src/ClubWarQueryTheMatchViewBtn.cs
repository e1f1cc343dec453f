/*
 * Controls opening a match's battle report from the bracket. Init stores the button's round. Set
 * shows or hides the button and decides whether it is usable, based on the current round and war
 * status. The click handler checks that flag, that a fight is in progress and that both adjacent
 * nodes hold clubs, then requests the fight info for the left club.
 */
using System;
using UnityEngine;

public class ClubWarQueryTheMatchViewBtn : MonoBehaviour
{
	public ClubWarQueryTheMatchNodeCtrl	player1Ctrl;
	public ClubWarQueryTheMatchNodeCtrl	player2Ctrl;

	[HideInInspector]
	public int			round;

	private bool		canSeeReport;

	public void Init(int r)
	{
		round = r;

		canSeeReport = false;
	}

	public void Set()
	{
		// Future rounds are hidden. Earlier rounds, and any round once the war has finished, show
		// grayed out and unusable, so only the current round of an unfinished war enables the
		// report.
		if (round > ClubWarDataCenter.clubWarData.round)
		{
			gameObject.SetActive(false);
			canSeeReport = false;
			return;
		}

		gameObject.SetActive(true);
		UISprite sprite = gameObject.GetComponent<UISprite>();

		if (round != ClubWarDataCenter.clubWarData.round || ClubWarDataCenter.clubWarData.clubFightStatus == (int)EmClubWarStatus.Finished)
		{
			sprite.color = Color.gray;
			canSeeReport = false;
		}
		else
		{
			sprite.color = Color.white;
			canSeeReport = true;
		}
	}

	public void OnViewBtnClicked()
	{
		if (!canSeeReport)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("ClubWarQueryTheMatchPanel_CanntSeeBattleReport"), true, "ffffff");
			return;
		}

		//1,当前战斗不是进行中，说明未开启
		if (!ClubWarDataCenter.IsFighting())
		{
			UIPopTipsManager.PopText(StormLocalization.Get("ClubWarQueryTheMatchPanel_WarHasNotBegan"), true, "ffffff");
			return;
		}

		// When exactly one side is empty, the tip names the club on the filled side.
		string playerEmpty = String.Empty;//都不为空则置为空
		if (player1Ctrl.myData.isEmpty || player2Ctrl.myData.isEmpty)
		{
			playerEmpty = player1Ctrl.myData.isEmpty ? player2Ctrl.myData.clubName : player1Ctrl.myData.clubName;
		}
		//2,当前战斗对阵双方不全是
		if (!string.IsNullOrEmpty(playerEmpty))
		{
			UIPopTipsManager.PopText(string.Format(StormLocalization.Get("ClubWarQueryTheMatchPanel_CanntSeeBattleReport2"), playerEmpty), true, "ffffff");
			return;
		}

		//3, 可以查看战报了
		ClubfightCGMessage.CG_Club_Fight_Info(player1Ctrl.myData.clubId, true);
		
		Debug.Log("OnViewBtnClicked: " + player1Ctrl.myData.clubName);
	}
}
