/*
 * Lets the player pick how many of one stack to use. The stack is either a bag item, used through
 * a bag message, or hero fragments, combined into heroes. _OnOpen chooses the mode from the
 * runtime type of the first argument and sets the starting count and cap. The add and reduce
 * buttons move sellNum within those bounds, and OnConfirmClick sends sellNum and closes. At most
 * one of itemData and heroDebris is set per open.
 */
using UnityEngine;

public class UIBagBatchUse : UIPanelCtrlBase
{
	public UILabel numberLabel;

	public UILabel chooseLabel;

	public UILabel useNumbLabel;

	public UILabel maxLabel;

	public UILabel nameLabel;

	public UILabel ownNum;

	public GameObject choseNumObj;

	public UIIconCtrl iconCtrl;

	private ItemDataInfo itemData;

	private HeroDebrisData heroDebris;

	private int sellNum;

	/// <summary>
	/// Upper bound on the count. Both open paths overwrite it, so 50 only holds before the first
	/// open.
	/// </summary>
	private int MaxUseNum = 50;

	/// <summary>
	/// Closes at once when given no arguments. Items start at 1 and are capped by openItemNub from
	/// the item template. Fragments start at the most heroes the stack can make, by integer
	/// division: 25 fragments with synthesis 10 give 2, shown with a cost of 20.
	/// </summary>
	protected override void _OnOpen(params object[] obj)
	{
		if (obj == null || obj.Length <= 0)
		{
			this.OnCancelClick();
			return;
		}
		this.itemData = null;
		this.heroDebris = null;
		if (obj[0] is ItemDataInfo)
		{
			this.sellNum = 1;
			this.numberLabel.text = this.sellNum.ToString();
			this.itemData = (ItemDataInfo)obj[0];
			this.MaxUseNum = this.itemData.itemTemplateVO.openItemNub;
			this.chooseLabel.text = string.Format(StormLocalization.Get("BagBatchChooseItem"), MUtils.GetItemQualityColor(this.itemData.itemTemplateVO.trait) + StormLocalization.Get(this.itemData.itemTemplateVO.nameID) + "[-]");
			this.useNumbLabel.text = string.Format(StormLocalization.Get("BagBatchUseNum"), this.itemData.itemBagInfo.count);
			this.maxLabel.text = string.Format(StormLocalization.Get("BagBatchMaxUse"), this.MaxUseNum);
			CommonItemInfoBundle commonItemInfo = MaterialOriginPanel.GetCommonItemInfo((int)EItemType.NormalItem, this.itemData.itemTemplateVO.itmeID, true);
			this.iconCtrl.SetInfoWithJudge(commonItemInfo, true);
			this.nameLabel.text = StormLocalization.Get(commonItemInfo.nameID);
			this.ownNum.text = commonItemInfo.ownCount.ToString();
			this.maxLabel.gameObject.SetActive(true);
			this.useNumbLabel.gameObject.SetActive(true);
		}
		else if (obj[0] is HeroDebrisData)
		{
			this.heroDebris = (HeroDebrisData)obj[0];
			this.iconCtrl.SetHeroFragmentWithOutName(this.heroDebris);
			this.MaxUseNum = this.heroDebris.heroDebrisServerData.count / this.heroDebris.heroDebrisTmpl.synthesis;
			this.nameLabel.text = StormLocalization.Get(this.heroDebris.heroDebrisTmpl.nameID);
			this.ownNum.text = this.heroDebris.heroDebrisServerData.count.ToString();
			this.sellNum = this.MaxUseNum;
			this.numberLabel.text = this.MaxUseNum.ToString();
			this.maxLabel.text = StormLocalization.Get("HeroShards_cost") + this.MaxUseNum * this.heroDebris.heroDebrisTmpl.synthesis;
			this.maxLabel.gameObject.SetActive(true);
			this.useNumbLabel.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Caps the count at the smaller of the owned amount and MaxUseNum. For items, owned is the bag
	/// count, so with 30 owned, a cap of 50 and a count of 25, adding 10 gives 30. For fragments,
	/// owned equals MaxUseNum, so the cap is the hero count. The fragment cost label follows the
	/// new count.
	/// </summary>
	private void addSellNum(int add)
	{
		int ownedNum = 0;
		if (this.itemData != null)
		{
			ownedNum = this.itemData.itemBagInfo.count;
		}
		else if (this.heroDebris != null)
		{
			ownedNum = this.heroDebris.heroDebrisServerData.count / this.heroDebris.heroDebrisTmpl.synthesis;
		}
		if (ownedNum > this.MaxUseNum)
		{
			if (this.sellNum + add > this.MaxUseNum)
			{
				this.sellNum = this.MaxUseNum;
			}
			else
			{
				this.sellNum += add;
			}
		}
		else if (this.sellNum + add > ownedNum)
		{
			this.sellNum = ownedNum;
		}
		else
		{
			this.sellNum += add;
		}
		this.numberLabel.text = this.sellNum.ToString();
		if (this.heroDebris != null)
		{
			this.maxLabel.text = StormLocalization.Get("HeroShards_cost") + this.sellNum * this.heroDebris.heroDebrisTmpl.synthesis;
		}
	}

	/// <summary>
	/// Keeps the count at 1 or more: 5 minus 10 gives 1. The fragment cost label is refreshed as
	/// well.
	/// </summary>
	private void reduceSellNum(int reduce)
	{
		if (this.sellNum - reduce < 1)
		{
			this.sellNum = 1;
		}
		else
		{
			this.sellNum -= reduce;
		}
		this.numberLabel.text = this.sellNum.ToString();
		if (this.heroDebris != null)
		{
			this.maxLabel.text = StormLocalization.Get("HeroShards_cost") + this.sellNum * this.heroDebris.heroDebrisTmpl.synthesis;
		}
	}

	public void OnCloseClick()
	{
		this.CloseClick();
	}

	public void OnAddClick()
	{
		this.addSellNum(1);
	}

	public void OnReduceClick()
	{
		this.reduceSellNum(1);
	}

	public void OnAddTenClick()
	{
		this.addSellNum(10);
	}

	public void OnReduceTenClick()
	{
		this.reduceSellNum(10);
	}

	public void OnCancelClick()
	{
		this.CloseClick();
	}

	/// <summary>
	/// Sends the chosen count for whichever mode was opened, then closes; if neither is set it only
	/// closes.
	/// </summary>
	public void OnConfirmClick()
	{
		if (this.itemData != null)
		{
			BagInfoCGMessage.CG_UseItem_BagInfo(this.itemData.itemBagInfo.key, this.sellNum, true);
		}
		else if (this.heroDebris != null)
		{
			HeroDataCenter.CompoundHero(this.heroDebris.heroDebrisServerData.heroFragmentId, this.heroDebris.heroDebrisServerData.key, this.sellNum);
		}
		this.CloseClick();
	}
}
