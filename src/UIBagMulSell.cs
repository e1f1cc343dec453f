using System.Collections.Generic;

/// <summary>
/// Sale of a count of one bag entry ("City/BagMulSell", the bag detail's sell button, opened with
/// the entry's ItemDataInfo, EquipDataInfo or HeroDebrisData): the count, from 1 up to what is
/// owned, and what that count sells for. Confirming sends the sale: items by the batch sale,
/// equipment by the equipment sale, hero fragments by the fragment sale.
/// </summary>
public class UIBagMulSell : UIPanelCtrlBase
{
	public UILabel numberLabel;

	public UILabel costNum;

	private object sellData;

	private int ownNum;

	private int price;

	private int sellNum;

	protected override void _OnOpen(params object[] obj)
	{
		this.sellData = obj[0];
		if (this.sellData is ItemDataInfo)
		{
			ItemDataInfo itemData = (ItemDataInfo)this.sellData;
			this.ownNum = itemData.itemBagInfo.count;
			this.price = itemData.itemTemplateVO.recyclingPrice;
		}
		else if (this.sellData is EquipDataInfo)
		{
			EquipDataInfo equipData = (EquipDataInfo)this.sellData;
			this.ownNum = equipData.equipBagInfo.count;
			this.price = equipData.equipTemplateVO.sell;
		}
		else if (this.sellData is HeroDebrisData)
		{
			HeroDebrisData heroDebris = (HeroDebrisData)this.sellData;
			this.ownNum = heroDebris.heroDebrisServerData.count;
			this.price = heroDebris.heroDebrisTmpl.thePrice;
		}
		this.sellNum = 1;
		this.ShowCount();
	}

	private void ShowCount()
	{
		this.numberLabel.text = this.sellNum.ToString();
		this.costNum.text = (this.sellNum * this.price).ToString();
	}

	public void OnAddClick()
	{
		if (this.sellNum < this.ownNum)
		{
			this.sellNum++;
			this.ShowCount();
		}
	}

	public void OnReduceClick()
	{
		if (this.sellNum > 1)
		{
			this.sellNum--;
			this.ShowCount();
		}
	}

	public void OnConfirmClick()
	{
		if (this.sellData is ItemDataInfo)
		{
			List<SellBagInfo> sellBagList = new List<SellBagInfo>();
			sellBagList.Add(new SellBagInfo { key = ((ItemDataInfo)this.sellData).itemBagInfo.key, count = this.sellNum });
			BagInfoCGMessage.CG_BatchSell_BagInfo(sellBagList);
		}
		else if (this.sellData is EquipDataInfo)
		{
			EquipCGMessage.CG_Sell_Equip(((EquipDataInfo)this.sellData).equipBagInfo.equipId, this.sellNum);
		}
		else if (this.sellData is HeroDebrisData)
		{
			HeronewCGMessage.CG_Sell_Herofragment(((HeroDebrisData)this.sellData).heroDebrisServerData.key, this.sellNum);
		}
		this.CloseClick();
	}
}
