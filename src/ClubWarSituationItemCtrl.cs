/*
 * One row of a club war battle log, with the fighter from the match's left club placed on the
 * left. The public SetInfo picks the orientation by comparing the fight's club id with the left
 * club of the current match, which ClubWarSituationPanel stores statically before filling the
 * grid. The private SetInfo then writes both sides with opposite win/lose sprites and attack
 * marks. The review button requests the PVP battle report for the stored fight.
 */
using UnityEngine;

public class ClubWarSituationItemCtrl : UISuperGridItemCtrl
{
	public const string WIN_MARK_NAME		= "zhanbao_win";
	public const string LOSE_MARK_NAME		= "zhanbao_lose";

	public const string WIN_BG_NAME			= "bg_winner";
	public const string LOSE_BG_NAME		= "bg_loser";

	public UILabel		myNameLabel;
	public UIVIPCtrl	myVipCtrl;
	public UILabel		myLvLabel;
	public UILabel		myPowerLabel;
	public UISprite		myBgSprite;
	public UISprite		myWinLoseSprite;
	public GameObject	myAttackMark;
	public GameObject	selfMark;

	public UILabel		enemyNameLabel;
	public UIVIPCtrl	enemyVipCtrl;
	public UILabel		enemyLvLabel;
	public UILabel		enemyPowerLabel;
	public UISprite		enemyBgSprite;
	public UISprite		enemyWinLoseSprite;
	public GameObject	enemyAttackMark;

	public UILabel		timeLabel;
	public ClubWarStarCtrl	starCtrl;

	private FightInfo	fightInfo;

	public override void SetInfo(UISuperGridItemInfo data)
	{
		fightInfo = data.mDataBase as FightInfo;

		// When the fight's club is the left club, the record's own fields go on the left, result 1
		// counts as a left win and the left side attacked. Otherwise the sides swap, result 0
		// counts as a left win and the right side attacked. Example: a right-club fight with
		// result 0 shows the left side as winner.
		if (fightInfo.cludId == ClubWarSituationPanel.clubMatchInfo.clubId1)
		{
			SetInfo(fightInfo.name, fightInfo.vipLv, fightInfo.lv, fightInfo.fightPower,
				fightInfo.uName, fightInfo.uVipLv, fightInfo.uLv, fightInfo.UFightPower,
				fightInfo.result == 1, true);
			selfMark.SetActive(true);
		}
		else
		{
			SetInfo(fightInfo.uName, fightInfo.uVipLv, fightInfo.uLv, fightInfo.UFightPower,
				fightInfo.name, fightInfo.vipLv, fightInfo.lv, fightInfo.fightPower,
				fightInfo.result == 0, false);
			selfMark.SetActive(false);
		}
		// Stars use result == 1 whichever side is on the left, and only then is the last star
		// highlighted.
		starCtrl.SetStar(fightInfo.star, fightInfo.result == 1);
		timeLabel.text = MUtils.GetTimeFormat(fightInfo.time, false, false, false, true, true, true);
	}

	private void SetInfo(string myName, int myVip, int myLv, long myPower,
		string enemyName, int enemyVip, int enemyLv, long enemyPower,
		bool iWin, bool iAttack)
	{
		myNameLabel.text = myName;
		myVipCtrl.SetVIP(myVip);
		myLvLabel.text = "Lv." + myLv.ToString();
		myPowerLabel.text = myPower.ToString();
		myWinLoseSprite.spriteName = iWin ? WIN_MARK_NAME : LOSE_MARK_NAME;
		myBgSprite.spriteName = iWin ? WIN_BG_NAME : LOSE_BG_NAME;
		myAttackMark.SetActive(iAttack);

		enemyNameLabel.text = enemyName;
		enemyVipCtrl.SetVIP(enemyVip);
		enemyLvLabel.text = "Lv." + enemyLv.ToString();
		enemyPowerLabel.text = enemyPower.ToString();
		// Each enemy sprite is the opposite of the left side's, so a single flag sets both.
		enemyWinLoseSprite.spriteName = iWin ? LOSE_MARK_NAME : WIN_MARK_NAME;
		enemyBgSprite.spriteName = iWin ? LOSE_BG_NAME : WIN_BG_NAME;
		enemyAttackMark.SetActive(!iAttack);
	}

	public void OnReviewBtnClicked()
	{
		ClubWarDataCenter.isInPvpRecordShow = true;
		PvpCGMessage.CG_PVP_Battle_Report(fightInfo.reportId, true);
		Debug.Log("查看战报：" + fightInfo.reportId);
	}
}
