/*
 * Runs the hero chooser shown over the retrieve panel: Open takes the caller's hero list, a
 * handler object and a limit, fills heroGrid and routes item taps to OnItemCheckClick. Selection
 * lives in each ItemInfo's isCheck flag, so the list is shared with the hero-split tab that passed
 * it in. Confirming gathers the checked entries and hands them to the handler's
 * UIRetrieveHeroSplitPanel.ChooseCallback, while Back asks the hero panel to reset the flags from
 * its slots; both end by hiding retrievePanel.subPanelGo. The +, - and max buttons adjust the
 * count of the last accepted item within 1 to maxCount.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIRetrieveHeroAndFragmentChoose : MonoBehaviour 
{
    public UIRetrievePanel          retrievePanel;
    public UIRetrieveHeroSplitPanel heroPanel;
    public UISuperGrid              heroGrid;
    
    public GameObject heroPerfab;
    public GameObject heroemptyObj;
    public GameObject heroOkBtn;
    public GameObject heroContent;
    

    List<ItemInfo> heroList;

    GameObject handler;
    /// <summary>
    /// Largest number of checked entries accepted; Open defaults it to 6.
    /// </summary>
    int maxNum;

    /// <summary>
    /// Last item accepted by OnItemCheckClick; the count and batch buttons act on it and do nothing
    /// while it is null.
    /// </summary>
    UIChooseHeroItem curCheckItem;



    public void Open(List<ItemInfo> heroList, GameObject handler,int maxNum = 6)
    {
        // The OK button and empty notice are reset here because OnTabSelected only switches them
        // to the empty state, never back.
        gameObject.SetActive(true);
        heroOkBtn.SetActive(true);
        heroemptyObj.SetActive(false);
        this.heroList = heroList;
        this.handler = handler;
        this.maxNum = maxNum;
        OnTabSelected(0);
    }


    public void Back()
    {
        // Unconfirmed check marks are discarded by recomputing isCheck from the hero panel's slots
        // before closing.
        heroPanel.RefreshSelectState();
        Close();    
    }


    public void Close()
    {
        // Hides the shared sub-panel object rather than this component's own GameObject.
        retrievePanel.subPanelGo.SetActive(false);
    }


    public void OnTabSelected(int selectedId)
    {
        heroContent.SetActive(true);
        // The grid invokes OnItemCheckClick on this object when an entry is tapped.
        RefreshData(heroGrid, heroList, heroPerfab, "OnItemCheckClick");

        if (heroGrid.itemObjList.Count == 0)
        {
            heroOkBtn.SetActive(false);
            heroemptyObj.SetActive(true);
        }
    }

    void RefreshData(UISuperGrid grid, List<ItemInfo> list, GameObject perfab, string clickFunc)
    {
        // A null or empty list only clears the grid, so no click callback is registered.
        if (list == null||list.Count==0)
        {
            grid.ClearObjList();
            return;
        }

        grid.SetInfoList<ItemInfo>(list, perfab, false, true);
        grid.SetCallBackFunction(gameObject, clickFunc);
    }


    void OnheroItemClick(object obj)
    {
        UIChooseHeroItem chooseItem = obj as UIChooseHeroItem;
        if (chooseItem != null && chooseItem.itemInfo != null)
        {

            if(chooseItem.itemData.bSelectedState)
            {
                chooseItem.SetSelectedState(false);
                return;
            }

            if(chooseItem.itemInfo.heroType != ItemInfo.HeroType.None)
            {
                chooseItem.SetSelectedState(false);   
            }

            chooseItem.SetSelectedState(true);
        }
    }

    void OnheroFragmentItemClick()
    {
    }


    public void OnConfirmClick()
    {        
        // Without a handler nothing is reported, but the sub-panel still closes.
        if (null != handler)
        {
            List<ItemInfo> itemList = new List<ItemInfo>();
            foreach (ItemInfo item in heroList)
            {
                if (item.isCheck)
                    itemList.Add(item);
            }

            // Expects the handler to carry a UIRetrieveHeroSplitPanel; the list passed is freshly
            // built, so ChooseCallback may remove entries from it.
            UIRetrieveHeroSplitPanel tmp = handler.GetComponent<UIRetrieveHeroSplitPanel>();
            tmp.ChooseCallback(itemList);
        }
        Close();
    }


    public void OnItemCheckClick(UIChooseHeroItem chooseItem)
    {
        // An already selected entry is simply deselected; the checks further down then run on
        // isCheck as it stands after the toggle.
        if (chooseItem.itemData.bSelectedState)
        {
            chooseItem.SetSelectedState(false);
        }
        else
        {
            // The entry is selected first and then unselected again for heroes in a formation,
            // stationed, marked unsplittable or locked, each with its own tip.
            chooseItem.SetSelectedState(true);
            if (chooseItem.itemInfo.heroType == ItemInfo.HeroType.Formation)
            {
                chooseItem.SetSelectedState(false);
                UIPopTipsManager.PopText(StormLocalization.Get("Retreve_pvphero_prompt"));
                return;
            }
            else if (chooseItem.itemInfo.heroType == ItemInfo.HeroType.Stationed)
            {
                chooseItem.SetSelectedState(false);
                UIPopTipsManager.PopText(StormLocalization.Get("Retreve_pvestation_prompt"));
                return;
            }
            else if(chooseItem.itemInfo.heroType==ItemInfo.HeroType.UnSplit)
            {
                chooseItem.SetSelectedState(false);
                UIPopTipsManager.PopText(StormLocalization.Get("Retreve_unsplithero_prompt"));
                return;
            }
            else if(chooseItem.itemInfo.heroType == ItemInfo.HeroType.Locked)
            {
                chooseItem.SetSelectedState(false);
                UIPopTipsManager.PopText(StormLocalization.Get("HeroSystem_HeroLocked"));
                return;
            }
        }
            

        // hero choose number
        if (!chooseItem.itemInfo.isCheck)
        {
            // Unchecked: the choose number is reset and the entry is removed from
            // RetrieveDataCenter's split list.
            chooseItem.SetChooseNum(0);
            RetrieveDataCenter.DeleteFromSplitListById(chooseItem.itemInfo);
        }
        else
        {
            int checkedCount = 0;
            // The count includes the item just checked, so checkedCount > maxNum rejects the pick that is
            // one past the limit.
            foreach (ItemInfo item in heroList)
            {
                if (item.isCheck) checkedCount++;
            }
            if (checkedCount > maxNum)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Retrieve_max_num"));
                chooseItem.SetSelectedState(false);
                return;
            }

            // Checking every entry of the list is refused. Example: with 3 heroes and maxNum 6,
            // the third check gives 3 >= 3 and is undone, so at most 2 can be chosen.
            if (checkedCount >= this.heroList.Count)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("hero_cannot_all_smelter"));
                chooseItem.SetSelectedState(false);
                return;
            }

            // Only accepted picks become the target of the count buttons.
            curCheckItem = chooseItem;
            UpdataItemNum(curCheckItem.itemInfo.count);
        }         
    }

    public void OnAddClick()
    {
        if (curCheckItem == null)
            return;
        // Clamped to maxCount. Example: count 5 with maxCount 5 becomes 6 and is set back to 5.
        curCheckItem.itemInfo.count++;
        if (curCheckItem.itemInfo.count > curCheckItem.itemInfo.maxCount)
            curCheckItem.itemInfo.count = curCheckItem.itemInfo.maxCount;
        UpdataItemNum(curCheckItem.itemInfo.count);            
    }

    public void OnLessClick()
    {
        if (curCheckItem == null)
            return;
        // The count never goes below 1.
        curCheckItem.itemInfo.count--;
        if (curCheckItem.itemInfo.count < 1)
            curCheckItem.itemInfo.count = 1;
        UpdataItemNum(curCheckItem.itemInfo.count);            
    }

    public void OnMaxClick()
    {
        if (curCheckItem == null)
            return;
        curCheckItem.itemInfo.count = curCheckItem.itemInfo.maxCount;         
        UpdataItemNum(curCheckItem.itemInfo.count);            
    }

    private void UpdataItemNum(int num)
    {
        // The count label is optional on the item.
        if(null != curCheckItem.num)
            curCheckItem.num.text = num.ToString();
    }

    void OnBatchSureClick()
    {
        if (curCheckItem != null)
        {
            // Sets the flag and toggle directly, then shows the quantity RetrieveDataCenter holds
            // for this item ID.
            curCheckItem.itemInfo.isCheck = true;
            curCheckItem.toggle.value = true;
            curCheckItem.SetChooseNum(RetrieveDataCenter.GetCountFromSplitListById(curCheckItem.itemInfo.itemId));
        }            
    }

    void OnBatchCancelClick()
    {
        if (curCheckItem != null)
        {
            curCheckItem.itemInfo.isCheck = false;
            curCheckItem.toggle.value = false;
        }
    }




}
