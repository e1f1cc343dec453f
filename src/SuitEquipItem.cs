/*
 * One icon in a suit list, marking whether that piece is worn. SetInfo stores the piece, the owner
 * hero key and the fragment flag. It then decides IsEquipmentEquiped from the local bag, or from
 * another player's data when FormationOthersPanel is active, and objHaveInSuit shows only for
 * pieces not worn. OnClick opens the global equipment detail panel with the piece ID and, for a
 * worn non-fragment piece, its bag key.
 */
using UnityEngine;

public class SuitEquipItem : MonoBehaviour
{
    public UIIconCtrl iconctrl;
    public GameObject objHaveInSuit;
    public bool IsEquipmentEquiped = false;

    private int equipmentID;
    private long heroKey;
    private bool isFragment;

    public void SetInfo(EquipTemplateVO equipTempVO,bool _isFragment, long _herokey=0)
    {
        heroKey = _herokey;
        isFragment = _isFragment;
        equipmentID = equipTempVO.equipID;
		iconctrl.SetInfo(equipTempVO.equipID,(int)EItemType.EquipmentAndDebris,0,null,true);

        // Fragments always count as worn, so objHaveInSuit stays hidden for them.
        if (isFragment)
        {
            IsEquipmentEquiped = true;
        }
        else if(FormationOthersPanel.instance!=null)
        {
            if (MUtils.IsActive(FormationOthersPanel.instance.transform))
            {
                IsEquipmentEquiped = IsEquipmentEquipInOtherHero();
            }
            else
            {
                IsEquipmentEquiped = IsEquipmentEquipInHero(equipTempVO.equipID, heroKey);
            }
        }
        else
        {
            IsEquipmentEquiped = IsEquipmentEquipInHero(equipTempVO.equipID, heroKey);
        }
        objHaveInSuit.SetActive(!IsEquipmentEquiped);
    }

    bool IsEquipmentEquipInHero(int equipId, long herokey)
    {
        // A hero key of 0 means there is no owner, so nothing can be worn.
        if (herokey == 0)
        {
            return false;
        }
        var equips = BagDataCenter.GetEquipsInBag();
        if (equips == null)
        {
            return false;
        }

        foreach (var item in equips)
        {
            if (item.equipBagInfo.equipId == equipId && item.equipBagInfo.heroKey == herokey)
            {
                return true;
            }
        }

        return false;
    }
    bool IsEquipmentEquipInOtherHero()
    {
        for (int i = 0; i < OtherPlayerDataCenter.othersEquipmentOrnamentDataList.Count; i++)
        {
            if (heroKey == OtherPlayerDataCenter.othersEquipmentOrnamentDataList[i].herokey)
            {

                var lsit = OtherPlayerDataCenter.othersEquipmentOrnamentDataList[i].heroEquipInfoList;
                for (int j = 0; j < lsit.Count; j++)
                {
                    if (lsit[j].templateId == equipmentID)
                    {
                        return true;
                    }
                }
                // Only the first entry with this hero key is examined.
                break;
            }
        }
        return false;
    }

    public void OnClick()
    {
        // The key stays 0 when the piece is not worn, is a fragment, or has no matching bag item
        // on that hero.
        long key = 0;
        if (IsEquipmentEquiped && !isFragment)
        {
            var equips = BagDataCenter.GetEquipsInBag();
            foreach (var item in equips)
            {
                if (item.equipBagInfo.equipId == equipmentID && item.equipBagInfo.heroKey == heroKey)
                {
                    key = item.equipBagInfo.key;
                    break;
                }
            }
        }

		UIPanelManagerGlobal.instance.OpenPanel("Global/EquipDetailPanel",equipmentID,key);
    }
}
