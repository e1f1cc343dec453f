/// <summary>
/// Feeds equipment and item bag lists and updates into BagDataCenter. It then re-evaluates red
/// points for stronger equipment and for composable equipment or fragments.
/// </summary>
public class BagInfoGCHandler
{
	public static void GC_Show_EquipBagInfo_List(GC_Show_EquipBagInfo_List_Msg msg)
	{
		BagDataCenter.ReceiveEquipInBag(msg);
        RedPointManager.GetInstance().HeroHasStrongEquip();
        RedPointManager.GetInstance().EquipmentCanComposite();
	}

	public static void GC_Show_ItemBagInfo_List(GC_Show_ItemBagInfo_List_Msg msg)
	{
		BagDataCenter.ReceiveItemOrFragmentInBag(msg);      
        RedPointManager.GetInstance().FragmentCanComposite();
    }

	public static void GC_UpDate_EquipBagInfo_List(GC_UpDate_EquipBagInfo_List_Msg msg)
	{
		BagDataCenter.UpdateEquipInBag(msg);
        RedPointManager.GetInstance().HeroHasStrongEquip();
        RedPointManager.GetInstance().EquipmentCanComposite();
	}

	public static void GC_UpDate_ItemBagInfo_List(GC_UpDate_ItemBagInfo_List_Msg msg)
	{
		BagDataCenter.UpdateItemOrFragmentInBag(msg);
		// Item updates refresh no red point. A skin item shows a tip whose name comes from the key
		// "item" plus the item id; for example, id 12 gives "item12".
		if (msg.itemType == (int)EItemType.Skin)
		{
			UIPopTipsManager.PopText(string.Format(StormLocalization.Get("Skin_Use_Success"), StormLocalization.Get("item" + msg.itemId)), true, "ffffff");
		}
	}

	public static void GC_Compose_BagInfo(GC_Compose_BagInfo_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.BAG_COMPOSE_EQUIP, msg);
	}
}
