/*
 * Shows a tip naming the next VIP level that raises one chosen allowance, and by how much, or
 * hides itself when no higher level does. SetCtrl reads the current VIP row and level, picks a
 * field by vipPrivilege, scans the privilege table upward for a larger value, and formats the
 * localized template. OnClick opens the recharge panel.
 */
using UnityEngine;

public class VipPrivilegeTipCtrl : MonoBehaviour
{
	public UILabel tipTextLabel;

	/// <summary>
	/// Chooses which allowance SetCtrl compares. A value that matches no case leaves nextVipLv at
	/// 0, so the tip hides.
	/// </summary>
	public EmVipPriVilege vipPrivilege;

	/// <summary>
	/// A localization key whose text takes the target level as {0} and the increase as {1}.
	/// </summary>
	public string tipTextTemplateID = string.Empty;

	public void SetCtrl()
	{
		if (FunctionOpenMgr.hideInReview)
		{
			// In review mode the tip always hides, before any VIP data is read.
			base.gameObject.SetActive(false);
			return;
		}
		VipPrivilegeTemplateVO vipPrivilegeTemplateVo = RoleDataCenter.GetVipPrivilegeTemplateVo();
		if (vipPrivilegeTemplateVo == null)
		{
			// With no current row, the method returns without changing the text or visibility, so
			// the object keeps its previous state.
			return;
		}
		int curAllowance = 0;
		int nextAllowance = 0;
		int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
		int nextVipLv = 0;
		// Rows are scanned by array position from vipLv + 1, while the level shown is read from
		// each row's own vipLv field.
		VipPrivilegeTemplateVO[] privileges = VipPrivilegeTemplateVODataCenter.instance.array;
		// Each case except ArmyBossRestTimes reads one field of the current row, then scans later
		// rows for the first strictly larger value and stops there.
		switch (this.vipPrivilege)
		{
		case EmVipPriVilege.StrengthEnergyBuyTimes:
			curAllowance = vipPrivilegeTemplateVo.buyPhysical;
			// Starting at vipLv + 1 skips the current row. If vipLv is the last index or beyond,
			// the loop does not run and the tip hides.
			for (int i = vipLv + 1; i < privileges.Length; i++)
			{
				vipPrivilegeTemplateVo = privileges[i];
				// Strictly greater, so levels that repeat the current value are skipped and the
				// first real increase wins. Example: current 5, rows 5, 5, 8 gives nextAllowance 8 and a
				// difference of 3.
				if (vipPrivilegeTemplateVo.buyPhysical > curAllowance)
				{
					nextAllowance = vipPrivilegeTemplateVo.buyPhysical;
					nextVipLv = vipPrivilegeTemplateVo.vipLv;
					break;
				}
			}
			break;
		case EmVipPriVilege.DailyInstanceChallengeTimes:
			curAllowance = vipPrivilegeTemplateVo.dailyInstance;
			for (int i = vipLv + 1; i < privileges.Length; i++)
			{
				vipPrivilegeTemplateVo = privileges[i];
				if (vipPrivilegeTemplateVo.dailyInstance > curAllowance)
				{
					nextAllowance = vipPrivilegeTemplateVo.dailyInstance;
					nextVipLv = vipPrivilegeTemplateVo.vipLv;
					break;
				}
			}
			break;
		case EmVipPriVilege.DailyInstanceChallengeBuyTimes:
			curAllowance = vipPrivilegeTemplateVo.buyDailyInstance;
			for (int i = vipLv + 1; i < privileges.Length; i++)
			{
				vipPrivilegeTemplateVo = privileges[i];
				if (vipPrivilegeTemplateVo.buyDailyInstance > curAllowance)
				{
					nextAllowance = vipPrivilegeTemplateVo.buyDailyInstance;
					nextVipLv = vipPrivilegeTemplateVo.vipLv;
					break;
				}
			}
			break;
		case EmVipPriVilege.MesteryShopRefreshTimes:
			curAllowance = vipPrivilegeTemplateVo.mysticalShop;
			for (int i = vipLv + 1; i < privileges.Length; i++)
			{
				vipPrivilegeTemplateVo = privileges[i];
				if (vipPrivilegeTemplateVo.mysticalShop > curAllowance)
				{
					nextAllowance = vipPrivilegeTemplateVo.mysticalShop;
					nextVipLv = vipPrivilegeTemplateVo.vipLv;
					break;
				}
			}
			break;
		case EmVipPriVilege.BLackMarketRefreshTimes:
			curAllowance = vipPrivilegeTemplateVo.blackMarket;
			for (int i = vipLv + 1; i < privileges.Length; i++)
			{
				vipPrivilegeTemplateVo = privileges[i];
				if (vipPrivilegeTemplateVo.blackMarket > curAllowance)
				{
					nextAllowance = vipPrivilegeTemplateVo.blackMarket;
					nextVipLv = vipPrivilegeTemplateVo.vipLv;
					break;
				}
			}
			break;
		case EmVipPriVilege.NormalInsanceResetTimes:
			curAllowance = vipPrivilegeTemplateVo.replicaReset;
			for (int i = vipLv + 1; i < privileges.Length; i++)
			{
				vipPrivilegeTemplateVo = privileges[i];
				if (vipPrivilegeTemplateVo.replicaReset > curAllowance)
				{
					nextAllowance = vipPrivilegeTemplateVo.replicaReset;
					nextVipLv = vipPrivilegeTemplateVo.vipLv;
					break;
				}
			}
			break;
		case EmVipPriVilege.EliteInstanceResetTimes:
			curAllowance = vipPrivilegeTemplateVo.replicaReset3;
			for (int i = vipLv + 1; i < privileges.Length; i++)
			{
				vipPrivilegeTemplateVo = privileges[i];
				if (vipPrivilegeTemplateVo.replicaReset3 > curAllowance)
				{
					nextAllowance = vipPrivilegeTemplateVo.replicaReset3;
					nextVipLv = vipPrivilegeTemplateVo.vipLv;
					break;
				}
			}
			break;
		case EmVipPriVilege.EliteInstanceBuyTimes:
			curAllowance = vipPrivilegeTemplateVo.replicaReset2;
			for (int i = vipLv + 1; i < privileges.Length; i++)
			{
				vipPrivilegeTemplateVo = privileges[i];
				if (vipPrivilegeTemplateVo.replicaReset2 > curAllowance)
				{
					nextAllowance = vipPrivilegeTemplateVo.replicaReset2;
					nextVipLv = vipPrivilegeTemplateVo.vipLv;
					break;
				}
			}
			break;
		case EmVipPriVilege.NightmareInstanceBuyTimes:
			curAllowance = vipPrivilegeTemplateVo.hardReset1;
			for (int i = vipLv + 1; i < privileges.Length; i++)
			{
				vipPrivilegeTemplateVo = privileges[i];
				if (vipPrivilegeTemplateVo.hardReset1 > curAllowance)
				{
					nextAllowance = vipPrivilegeTemplateVo.hardReset1;
					nextVipLv = vipPrivilegeTemplateVo.vipLv;
					break;
				}
			}
			break;
		case EmVipPriVilege.NightmareInstanceResetTimes:
			curAllowance = vipPrivilegeTemplateVo.hardReset2;
			for (int i = vipLv + 1; i < privileges.Length; i++)
			{
				vipPrivilegeTemplateVo = privileges[i];
				if (vipPrivilegeTemplateVo.hardReset2 > curAllowance)
				{
					nextAllowance = vipPrivilegeTemplateVo.hardReset2;
					nextVipLv = vipPrivilegeTemplateVo.vipLv;
					break;
				}
			}
			break;
		case EmVipPriVilege.ImpressPlayTimes:
			curAllowance = vipPrivilegeTemplateVo.impress;
			for (int i = vipLv + 1; i < privileges.Length; i++)
			{
				vipPrivilegeTemplateVo = privileges[i];
				if (vipPrivilegeTemplateVo.impress > curAllowance)
				{
					nextAllowance = vipPrivilegeTemplateVo.impress;
					nextVipLv = vipPrivilegeTemplateVo.vipLv;
					break;
				}
			}
			break;
		case EmVipPriVilege.ArmyBossRestTimes:
			// This case asks ClubBossDataCenter for each level instead of reading rows. It uses
			// the loop index as the level and the table length only as the upper bound.
			curAllowance = ClubBossDataCenter.instance.CanBuyCountByVipLv(vipLv);
			for (int i = vipLv + 1; i < privileges.Length; i++)
			{
				int allowance = ClubBossDataCenter.instance.CanBuyCountByVipLv(i);
				if (allowance > curAllowance)
				{
					nextAllowance = allowance;
					// Here the reported level is the loop index itself, not a row's vipLv.
					nextVipLv = i;
					break;
				}
			}
			break;
		case EmVipPriVilege.HornBuyTimes:
			curAllowance = vipPrivilegeTemplateVo.talkBuyNum;
			for (int i = vipLv + 1; i < privileges.Length; i++)
			{
				vipPrivilegeTemplateVo = privileges[i];
				if (vipPrivilegeTemplateVo.talkBuyNum > curAllowance)
				{
					nextAllowance = vipPrivilegeTemplateVo.talkBuyNum;
					nextVipLv = vipPrivilegeTemplateVo.vipLv;
					break;
				}
			}
			break;
		}
		// A value of 0 means no later level raised the allowance, or the privilege matched no
		// case. The tip is hidden rather than left showing stale text.
		if (nextVipLv == 0)
		{
			base.gameObject.SetActive(false);
			return;
		}
		// The localized template receives the target level as {0} and the increase nextAllowance - curAllowance as
		// {1}.
		this.tipTextLabel.text = string.Format(StormLocalization.Get(this.tipTextTemplateID), new object[]
		{
			nextVipLv,
			nextAllowance - curAllowance
		});
		// The tip is shown again only after new text is set, so an object hidden by an earlier
		// call comes back when a higher level exists.
		base.gameObject.SetActive(true);
	}

	public void OnClick()
	{
		// The recharge function gates the top-up screen; when it is closed the call shows its own tip and
		// nothing opens.
		if (!RoleDataCenter.IsFunctionOpenedAndShowTips(EmFunctionID.Recharge, false))
		{
			return;
		}
		UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel", new object[0]);
	}
}
