using UnityEngine;

/// <summary>
/// Tip that names the next VIP level raising one daily allowance and by how much, and opens the
/// top-up screen on click.
/// </summary>
public class VipPrivilegeTipCtrl : MonoBehaviour
{
	public UILabel tipTextLabel;

	public EmVipPriVilege vipPrivilege;

	public string tipTextTemplateID = string.Empty;

	public void SetCtrl()
	{
		// Hidden entirely while the review flag is set, before any data is read.
		if (FunctionOpenMgr.hideInReview)
		{
			base.gameObject.SetActive(false);
			return;
		}
		VipPrivilegeTemplateVO vipPrivilegeTemplateVo = RoleDataCenter.GetVipPrivilegeTemplateVo();
		// With no template for the current level the tip keeps whatever active state and text it
		// already had.
		if (vipPrivilegeTemplateVo == null)
		{
			return;
		}
		// num is the current allowance, num2 the first higher allowance found, num3 the VIP level
		// that grants it.
		int num = 0;
		int num2 = 0;
		int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
		int num3 = 0;
		VipPrivilegeTemplateVO[] array = VipPrivilegeTemplateVODataCenter.instance.array;
		switch (this.vipPrivilege)
		{
		case EmVipPriVilege.StrengthEnergyBuyTimes:
			num = vipPrivilegeTemplateVo.buyPhysical;
			// The scan starts at array index vipLv + 1, so it treats the array index as the VIP
			// level; the reported level still comes from the row's own vipLv field.
			for (int i = vipLv + 1; i < array.Length; i++)
			{
				vipPrivilegeTemplateVo = array[i];
				// Strictly greater, so levels that repeat the current value are skipped and the
				// first real increase wins. Example: current 5, rows 5, 5, 8 gives num2 8 and a
				// difference of 3.
				if (vipPrivilegeTemplateVo.buyPhysical > num)
				{
					num2 = vipPrivilegeTemplateVo.buyPhysical;
					num3 = vipPrivilegeTemplateVo.vipLv;
					break;
				}
			}
			break;
		case EmVipPriVilege.DailyInstanceChallengeTimes:
			num = vipPrivilegeTemplateVo.dailyInstance;
			for (int i = vipLv + 1; i < array.Length; i++)
			{
				vipPrivilegeTemplateVo = array[i];
				if (vipPrivilegeTemplateVo.dailyInstance > num)
				{
					num2 = vipPrivilegeTemplateVo.dailyInstance;
					num3 = vipPrivilegeTemplateVo.vipLv;
					break;
				}
			}
			break;
		case EmVipPriVilege.DailyInstanceChallengeBuyTimes:
			num = vipPrivilegeTemplateVo.buyDailyInstance;
			for (int i = vipLv + 1; i < array.Length; i++)
			{
				vipPrivilegeTemplateVo = array[i];
				if (vipPrivilegeTemplateVo.buyDailyInstance > num)
				{
					num2 = vipPrivilegeTemplateVo.buyDailyInstance;
					num3 = vipPrivilegeTemplateVo.vipLv;
					break;
				}
			}
			break;
		case EmVipPriVilege.MesteryShopRefreshTimes:
			num = vipPrivilegeTemplateVo.mysticalShop;
			for (int i = vipLv + 1; i < array.Length; i++)
			{
				vipPrivilegeTemplateVo = array[i];
				if (vipPrivilegeTemplateVo.mysticalShop > num)
				{
					num2 = vipPrivilegeTemplateVo.mysticalShop;
					num3 = vipPrivilegeTemplateVo.vipLv;
					break;
				}
			}
			break;
		case EmVipPriVilege.BLackMarketRefreshTimes:
			num = vipPrivilegeTemplateVo.blackMarket;
			for (int i = vipLv + 1; i < array.Length; i++)
			{
				vipPrivilegeTemplateVo = array[i];
				if (vipPrivilegeTemplateVo.blackMarket > num)
				{
					num2 = vipPrivilegeTemplateVo.blackMarket;
					num3 = vipPrivilegeTemplateVo.vipLv;
					break;
				}
			}
			break;
		case EmVipPriVilege.NormalInsanceResetTimes:
			num = vipPrivilegeTemplateVo.replicaReset;
			for (int i = vipLv + 1; i < array.Length; i++)
			{
				vipPrivilegeTemplateVo = array[i];
				if (vipPrivilegeTemplateVo.replicaReset > num)
				{
					num2 = vipPrivilegeTemplateVo.replicaReset;
					num3 = vipPrivilegeTemplateVo.vipLv;
					break;
				}
			}
			break;
		case EmVipPriVilege.EliteInstanceResetTimes:
			num = vipPrivilegeTemplateVo.replicaReset3;
			for (int i = vipLv + 1; i < array.Length; i++)
			{
				vipPrivilegeTemplateVo = array[i];
				if (vipPrivilegeTemplateVo.replicaReset3 > num)
				{
					num2 = vipPrivilegeTemplateVo.replicaReset3;
					num3 = vipPrivilegeTemplateVo.vipLv;
					break;
				}
			}
			break;
		case EmVipPriVilege.EliteInstanceBuyTimes:
			num = vipPrivilegeTemplateVo.replicaReset2;
			for (int i = vipLv + 1; i < array.Length; i++)
			{
				vipPrivilegeTemplateVo = array[i];
				if (vipPrivilegeTemplateVo.replicaReset2 > num)
				{
					num2 = vipPrivilegeTemplateVo.replicaReset2;
					num3 = vipPrivilegeTemplateVo.vipLv;
					break;
				}
			}
			break;
		case EmVipPriVilege.NightmareInstanceBuyTimes:
			num = vipPrivilegeTemplateVo.hardReset1;
			for (int i = vipLv + 1; i < array.Length; i++)
			{
				vipPrivilegeTemplateVo = array[i];
				if (vipPrivilegeTemplateVo.hardReset1 > num)
				{
					num2 = vipPrivilegeTemplateVo.hardReset1;
					num3 = vipPrivilegeTemplateVo.vipLv;
					break;
				}
			}
			break;
		case EmVipPriVilege.NightmareInstanceResetTimes:
			num = vipPrivilegeTemplateVo.hardReset2;
			for (int i = vipLv + 1; i < array.Length; i++)
			{
				vipPrivilegeTemplateVo = array[i];
				if (vipPrivilegeTemplateVo.hardReset2 > num)
				{
					num2 = vipPrivilegeTemplateVo.hardReset2;
					num3 = vipPrivilegeTemplateVo.vipLv;
					break;
				}
			}
			break;
		case EmVipPriVilege.ImpressPlayTimes:
			num = vipPrivilegeTemplateVo.impress;
			for (int i = vipLv + 1; i < array.Length; i++)
			{
				vipPrivilegeTemplateVo = array[i];
				if (vipPrivilegeTemplateVo.impress > num)
				{
					num2 = vipPrivilegeTemplateVo.impress;
					num3 = vipPrivilegeTemplateVo.vipLv;
					break;
				}
			}
			break;
		case EmVipPriVilege.ArmyBossRestTimes:
			// This allowance comes from ClubBossDataCenter rather than the template row, and the
			// loop index itself is taken as the VIP level.
			num = ClubBossDataCenter.instance.CanBuyCountByVipLv(vipLv);
			for (int i = vipLv + 1; i < array.Length; i++)
			{
				int num4 = ClubBossDataCenter.instance.CanBuyCountByVipLv(i);
				if (num4 > num)
				{
					num2 = num4;
					num3 = i;
					break;
				}
			}
			break;
		case EmVipPriVilege.HornBuyTimes:
			num = vipPrivilegeTemplateVo.talkBuyNum;
			for (int i = vipLv + 1; i < array.Length; i++)
			{
				vipPrivilegeTemplateVo = array[i];
				if (vipPrivilegeTemplateVo.talkBuyNum > num)
				{
					num2 = vipPrivilegeTemplateVo.talkBuyNum;
					num3 = vipPrivilegeTemplateVo.vipLv;
					break;
				}
			}
			break;
		}
		// Zero means no higher level raises the allowance, as at max VIP, so the tip hides itself.
		if (num3 == 0)
		{
			base.gameObject.SetActive(false);
			return;
		}
		// The localized template receives the target level as {0} and the increase num2 - num as
		// {1}.
		this.tipTextLabel.text = string.Format(StormLocalization.Get(this.tipTextTemplateID), new object[]
		{
			num3,
			num2 - num
		});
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
