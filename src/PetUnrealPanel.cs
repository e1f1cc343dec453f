/*
 * Lists the beast templates a pet can switch its look to and lets the player equip, remove or
 * unlock one. Opening refills the static sacredIDList, binds it to the grid and selects the first
 * ID. It then asks for beast data, and only when that arrives does InitData draw the details.
 * Clicking a grid item changes curUnrealBeastID and redraws the details. ChangeBeastUnreal then
 * uses that ID to send a change, remove or unlock message. SetUnrealCondition switches the widgets
 * by ownership and equipped state.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
///不真圣兽选择面板
/// </summary>
public class PetUnrealPanel : UIPanelCtrlBase
{
    public UILabel unrealBeastName;
    public UIIconCtrl unrealBeastIcon;
    public UILabel unrealItemCount;
    public GameObject unrealBeastPrefab;
    public UISuperGrid unrealBeastGrid;
    public UILabel unrealConditionLabel;
    public GameObject costInfoGroup;
    public GameObject unLockObj;
    public GameObject notUnLockObj;
    public GameObject curUnrealObj;
    public UILabel unlockAutoLabel;
    public UILabel petAttrDes;
    //选中物品的ID
    [HideInInspector]
    public int curUnrealBeastID = 0;
    [HideInInspector]
    public int curSelectIndex = 0;
    private PetTemplateVO petVO;
    /// <summary>
    /// Set on every open and not cleared in _OnClose, so Instance keeps pointing at the last opened
    /// panel.
    /// </summary>
    private static PetUnrealPanel instance = null;
    /// <summary>
    /// Static, so each SetUnrealList call clears and refills the same list the panel gives its
    /// grid.
    /// </summary>
    private static List<int> sacredIDList = new List<int>();
    public static PetUnrealPanel Instance
    {
        get
        {
            return instance;
        }
    }
    /// <summary>
    /// 手动打开入口
    /// </summary>
    /// <param name="obj"></param>
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        instance = this;

        // Runs before the grid is filled and the first ID picked, since both read the refilled
        // list.
        SetUnrealList();

        unrealBeastGrid.ClearObjList();
        unrealBeastGrid.SetInfoList<int>(sacredIDList, unrealBeastPrefab, false);
        unrealBeastGrid.SetCallBackFunction(this.gameObject, "ClickBeastUnrealItem");
        if(sacredIDList.Count > 0)
        {
            // Defaults the selection to the first entry; with an empty list the previous
            // curUnrealBeastID stays.
            curUnrealBeastID = sacredIDList[0];
        }
        // Details are drawn only when the beast data arrives, through ReceiveGodBeastData and then
        // InitData.
        DynamicDataCenter.RequestData(EmDataType.BeastData, ReceiveGodBeastData, true);
    }

    /// <summary>
    /// 圣兽
    /// </summary>
    /// <returns></returns>
    public static List<int> SetUnrealList()
    {
        sacredIDList.Clear();
        for (int i = 0; i < PetTemplateVODataCenter.instance.array.Length; i++)
        {
            PetTemplateVO tempPetVO = PetTemplateVODataCenter.instance.array[i];
            // Keeps every template whose sacredType is anything other than 1, in table order;
            // types 0, 1, 2 keep the first and third.
            if(tempPetVO.sacredType != 1)
            {
                sacredIDList.Add(tempPetVO.ID);
            }
        }
        return sacredIDList;
    }

    private void ReceiveGodBeastData(params object[] objs)
    {
        InitData();
    }
    protected override void _OnClose()
    {
        base._OnClose();
        DisplayModelManager.Release();
    }
    private void InitData()
    {
        // Looks up the selected ID, which _OnOpen set to the first list entry or a click changed
        // since.
        PetTemplateVO curSacredVO = PetTemplateVODataCenter.GetTemplateVO(curUnrealBeastID);
        SetGodBeastInfo(curSacredVO);
        // Binds the grid again, this time without the false flag used in _OnOpen.
        unrealBeastGrid.SetInfoList<int>(sacredIDList, unrealBeastPrefab);
    }
    /// <summary>
    /// 选择物品
    /// </summary>
    /// <param name="unrealItem"></param>
    private void ClickBeastUnrealItem(PetUnrealItem unrealItem)
    {
        // Stored first because SetGodBeastInfo checks ownership through curUnrealBeastID, not
        // through the template it is given.
        curUnrealBeastID = unrealItem.petID;
        SetGodBeastInfo(unrealItem.sacredVO);
    }
    protected override void _OnResume()
    {
        base._OnResume();
        if (petVO != null)
        {
            // Shows the last drawn beast's model again when the panel resumes; _OnClose releases
            // the display models.
            DisplayModelManager.ShowModel(petVO.model, false, EmModelDisplayType.PetModelDisplayInfo);
        }
    }
    private void SetGodBeastInfo(PetTemplateVO tempVO)
    {
        SetUnrealCondition(curUnrealBeastID);
        petVO = tempVO;
        unrealBeastName.text = StormLocalization.Get(tempVO.sacredNameID);
        unrealBeastIcon.SetInfo(tempVO.parameter1, (int)EItemType.NormalItem, tempVO.parameter2);
        DisplayModelManager.ShowModel(tempVO.model, false, EmModelDisplayType.PetModelDisplayInfo);
        // parameter1 is the cost item ID and parameter2 the amount needed, so the label reads
        // needed/owned, e.g. 5/3, and 5/0 when the bag has no such item.
        if (BagDataCenter.GetItemByID(tempVO.parameter1) != null)
        {
            unrealItemCount.text = tempVO.parameter2 +"/"+ BagDataCenter.GetItemByID(tempVO.parameter1).itemBagInfo.count;
        }
        else
        {
            unrealItemCount.text = tempVO.parameter2 + "/" + 0;
        }
        // unlock 1 shows the cost group's parent; any other value hides it and shows the
        // automatic-unlock level text instead.
        if (tempVO.unlock == 1)
        {
            costInfoGroup.transform.parent.gameObject.SetActive(true);
            unlockAutoLabel.gameObject.SetActive(false);
        }
        else
        {
            costInfoGroup.transform.parent.gameObject.SetActive(false);
            unlockAutoLabel.gameObject.SetActive(true);
            int sacredLv = tempVO.parameter1;
            // In this branch parameter1 is looked up as a template ID, and that template's
            // sacredLv fills the unlock-level text.
            tempVO = PetTemplateVODataCenter.GetTemplateVO(sacredLv);
            unlockAutoLabel.text = string.Format(StormLocalization.Get("Pet_Unreal_UnlockLevel"), tempVO.sacredLv);
        }
    }

    public void SetUnrealCondition(int tempID)
    {
        unLockObj.SetActive(false);
        // Three states: owned and equipped as curUnrealID, owned but not equipped, and not owned;
        // only the last shows the cost group and the not-unlocked marker.
        if (PetDataCenter.ownPetUnrealList.Contains(tempID))
        {
            if (tempID == PetDataCenter.curUnrealID)
            {
                unrealConditionLabel.text = StormLocalization.Get("pet_remove_Unreal");
                costInfoGroup.SetActive(false);
                curUnrealObj.SetActive(true);
                notUnLockObj.SetActive(false);
            }
            else
            {
                unrealConditionLabel.text = StormLocalization.Get("pet_Unreal");
                costInfoGroup.SetActive(false);
                notUnLockObj.SetActive(false);
                curUnrealObj.SetActive(false);
            }
        }
        else
        {
            unrealConditionLabel.text = StormLocalization.Get("pet_NotUnlock");
            costInfoGroup.SetActive(true);
            notUnLockObj.SetActive(true);
            curUnrealObj.SetActive(false);
        }

    }
    /// <summary>
    /// 更换圣兽
    /// </summary>
    public void ChangeBeastUnreal()
    {
        // For an owned beast the button toggles: the equipped one sends 0, which removes it, and
        // any other sends its own ID.
        if (PetDataCenter.ownPetUnrealList.Contains(curUnrealBeastID))
        {
            if(curUnrealBeastID == PetDataCenter.curUnrealID)
            {
                PetCGMessage.CG_Pet_Change_Dress(0);
            }
            else
            {
                PetCGMessage.CG_Pet_Change_Dress(curUnrealBeastID);
            }
            
        }
        else
        {
            PetTemplateVO vo = PetTemplateVODataCenter.GetTemplateVO(curUnrealBeastID);
            var costItem = BagDataCenter.GetItemByID(vo.parameter1);
            // For an unowned beast with no cost item or fewer than parameter2 of it (needs 5, owns
            // 3), the material source panel opens for that item and no unlock is sent.
            if (costItem == null || costItem.itemBagInfo.count < vo.parameter2)
            {
                UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", vo.parameter1, EItemType.NormalItem);
                return;
            }
            PetCGMessage.CG_Pet_Unlock_Dress(curUnrealBeastID);
        }
    }
}
