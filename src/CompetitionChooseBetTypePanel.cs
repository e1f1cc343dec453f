/*
 * Lets the player place a coin or diamond bet on one role. SetData must run before either button,
 * because it stores the role key the bet is sent for. It also fills the cost, already-bet and
 * remaining-count labels from constants template 1.
 */
using UnityEngine;

public class CompetitionChooseBetTypePanel : UIPanelCtrlBase
{
	public UILabel betRoleLable;
	public UILabel alreadyBetLabel;
	public UILabel remainBetTimesLabel;
	public UILabel vipLabel;
	public UILabel costDiamondLabel;
	public UILabel costCoinLabel;

	private static string betRolelabelText = "Competition_YouCanBet_Choose";
	private static string alreadyBetLabelText = "Competition_AlreadyBet_DiamondX_GoldY";

	/// <summary>
	/// Stays -1 until SetData runs.
	/// </summary>
	long uID = -1;

	/// <summary>
	/// 设置数据
	/// </summary>
	/// <param name="roleinfo">竞猜角色信息</param>
	public void SetData(ContestRoleInfo roleinfo)
	{
		uID = roleinfo.roleKey;

		costDiamondLabel.text = CompetitionConstantsTemplateVODataCenter.GetTemplateVO(1, true).seniorBettingGold.ToString();
		costCoinLabel.text = CompetitionConstantsTemplateVODataCenter.GetTemplateVO(1, true).ordinaryBettingGold.ToString();

		betRoleLable.text = string.Format(StormLocalization.Get(betRolelabelText), roleinfo.roleName);

		int diamond = 0;
		int coin = 0;
		CompetitionDataCenter.GetMyBetOnOneRole(roleinfo.roleKey, out diamond, out coin);
		alreadyBetLabel.text = string.Format(StormLocalization.Get(alreadyBetLabelText), diamond, coin);

		// Shows bettingCount over the template's bettingTimes, e.g. "2/5".
		remainBetTimesLabel.text = string.Format("{0}/{1}", CompetitionDataCenter.bettingCount,
			CompetitionConstantsTemplateVODataCenter.GetTemplateVO(1, true).bettingTimes);
	}

	public void OnCoinBetClick()
	{
		// The panel closes whether or not the coin check passes. Type 1 is the coin bet and type 2
		// the diamond bet.
		if(MUtils.CheckUserCoinAndShowNotice(CompetitionConstantsTemplateVODataCenter.GetTemplateVO(1, true).ordinaryBettingGold))
		{
			ContestCGMessage.CG_Contest_Betting(uID, 1, true);
		}
		CloseClick();
	}

	public void OnDiamondBetClick()
	{
		// Diamond bets need the VIP privilege goldBetting equal to 1; otherwise a tip is shown and
		// the panel stays open.
		if(RoleDataCenter.GetVipPrivilegeTemplateVo().goldBetting != 1)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("competition_bet_vip_tips"));
			return;
		}

		if(MUtils.CheckUserDiamondAndShowNotice(CompetitionConstantsTemplateVODataCenter.GetTemplateVO(1, true).seniorBettingGold))
		{
			ContestCGMessage.CG_Contest_Betting(uID, 2, true);
		}
		CloseClick();
	}
}
