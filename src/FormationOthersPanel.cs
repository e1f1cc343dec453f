/*
 * Shows another player's lineup as read-only. On open, SetLineUpHero builds the slot controls and
 * fills them from OtherPlayerDataCenter, using the ladder-match info or the normal info. It then
 * focuses the requested hero, the first slot, or the player's pet. The click handlers switch
 * between the hero and pet attribute views and keep the one selected slot in selectedUpHero. Code
 * outside this class reaches the open panel through the static instance to pass on equipment or
 * hero data that arrives later.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FormationOthersPanel : UIPanelCtrlBase
{
    /// <summary>
    /// Set this before each open: SetLineUpHero resets it to 0 after use, and 0 means no hero is
    /// requested.
    /// </summary>
    public static int defaultShowHeroID; //进入界面时第一个出现的英雄
    public static FormationOthersPanel instance = null;

    #region ref

    public FormationPanelHeroAttributeCtrl heroAttributeCtrl;
    public FormationPanelPetAttributeCtrl petAttributeCtrl;
    private List<ArenaUpHeroItemCtrl> arenaUpHeroItemList;
    public BeastIconCtrl petIconCtrl;
    public GameObject petSelectedMark; //出战宠物的选中标记

    ///other player
    public Transform lineUpHeroGroup;
    public ArenaUpHeroItemCtrl selectedUpHero;
    public UIGrid arenaUpHeroGrid;
    public UIScrollView arenaUpHeroScroll;
    public ArenaUpHeroItemCtrl arenaUpHeroItemCtrl;

    #endregion

    #region life

    protected override void _OnOpen(params object[] objs)
    {
        instance = this;
        SetLineUpHero();
    }

    protected override void _OnClose()
    {
        // Clearing the selection matters, because OnHeroUpItemClicked ignores a click on the slot
        // already held in selectedUpHero, so a stale value would block the first click after
        // reopening.
        DisplayModelManager.Release();

        if (selectedUpHero != null)
        {
            selectedUpHero.selectedMark.SetActive(false);
        }
        selectedUpHero = null;
    }

    #endregion

    #region other player

    void SetLineUpHero()
    {
        Debug.Log("SetLineUpHero 只调用一次");
        if (OtherPlayerDataCenter.othersInfo == null && OtherPlayerDataCenter.lmOthersInfo == null)
        {
            Debug.LogError("others info has not received");
            return;
        }
        List<ArenaEmbattleInfo> currF = OtherPlayerDataCenter.othersFomation;
        PlayerExpTemplateVO playerExpTmpl = null;
        if (OtherPlayerDataCenter.isLadderMatch)
        {
            playerExpTmpl =
                PlayerExpTemplateVODataCenter.GetTemplateVO(OtherPlayerDataCenter.lmOthersInfo.lv, true);
        }
        else
        {
            playerExpTmpl =
                PlayerExpTemplateVODataCenter.GetTemplateVO(OtherPlayerDataCenter.othersInfo.lv, true);
        }
        // The number of usable slots comes from the player level template's pvpPlayer; when that
        // template is missing it is 0 and every slot is locked.
        int canUpNum = playerExpTmpl != null ? playerExpTmpl.pvpPlayer : 0;

        // Slots are built only once: the template control plus maxFormationSize - 1 copies under
        // the grid, which are reused on later opens.
        if (arenaUpHeroItemList == null || arenaUpHeroItemList.Count == 0)
        {
            arenaUpHeroItemList = new List<ArenaUpHeroItemCtrl>();
            int heroArrMax = StaticDataCenter.maxFormationSize;
            arenaUpHeroItemList.Add(arenaUpHeroItemCtrl);
            for (int i = 1; i < heroArrMax; i++)
            {
                var copy = Instantiate(arenaUpHeroItemCtrl) as ArenaUpHeroItemCtrl;
                copy.transform.parent = arenaUpHeroGrid.transform;
                copy.transform.localScale = Vector3.one;
                copy.transform.localRotation = Quaternion.identity;
                copy.transform.localPosition = Vector3.zero;
                arenaUpHeroItemList.Add(copy);
            }
        }
        for (int i = 0; i < arenaUpHeroItemList.Count; i++)
        {
            // Slot numbers start at 1, and a slot is locked when its number is above canUpNum; for
            // example, with canUpNum 3, slots 4 and up are locked.
            arenaUpHeroItemList[i].Init(i + 1, i + 1 > canUpNum, null);
            arenaUpHeroItemList[i].posNumLabel.text = (i + 1).ToString();
        }

        int focusIndex = -1;
        // Only unlocked slots get heroes, so formation entries past canUpNum are not shown;
        // focusIndex records the slot that holds the requested hero ID.
        for (int i = 0; i < arenaUpHeroItemList.Count && i < canUpNum; i++)
        {
            if (i < currF.Count)
            {
                arenaUpHeroItemList[i].SetData(OtherPlayerDataCenter.GetOthersHeroData(currF[i].heroKey, false));
                if (defaultShowHeroID > 0 && defaultShowHeroID == currF[i].heroId)
                {
                    focusIndex = i;
                }
            }
            else
            {
                arenaUpHeroItemList[i].SetData(null);
            }
        }
        defaultShowHeroID = 0;

        RolePet otherPet = null;
        if (OtherPlayerDataCenter.isLadderMatch)
        {
            otherPet = OtherPlayerDataCenter.lmOthersInfo.godBeast;
        }
        else
        {
            otherPet = OtherPlayerDataCenter.othersInfo.godBeast;            
        }

        if (otherPet.petId == 0)
        {
            petIconCtrl.gameObject.SetActive(false);
        }
        else
        {
            petIconCtrl.gameObject.SetActive(true);
            petIconCtrl.SetIcon(otherPet);
        }

        // Focuses a hero when the player has no pet or the requested hero was found, falling back
        // to slot 0. If slot 0 holds no hero, nothing gets selected.
        if (otherPet.petId == 0 || focusIndex > -1)
        {
            OnHeroUpItemClicked(arenaUpHeroItemList[focusIndex < 0 ? 0 : focusIndex]);
        }
        else //显示宠物
        {
            OnPetClicked();
        }

        // Repositions after the slots are filled, so copies made this time are laid out and the
        // scroll view starts at its start.
        arenaUpHeroGrid.Reposition();
        arenaUpHeroScroll.ResetPosition();
    }

    /// <summary>
    /// 装备和配饰信息更新，刷新英雄装备和配饰显示
    /// </summary>
    public void OnOthersEquimentOrnamentReceived()
    {
        heroAttributeCtrl.SetEquipWithHeroEquipInfo();
    }

    #endregion

    #region 事件响应

    public void OnHeroUpItemClicked(ArenaUpHeroItemCtrl ctrl)
    {
        // Empty slots and a second click on the selected slot do nothing. The fetch passes the
        // negation of isLadderMatch as its second argument.
        if (ctrl.thisHeroData == null || ctrl == selectedUpHero)
        {
            return;
        }

        heroAttributeCtrl.gameObject.SetActive(true);
        petAttributeCtrl.gameObject.SetActive(false);
        petSelectedMark.SetActive(false);

        if (selectedUpHero != null)
        {
            selectedUpHero.Select(false);
        }

        selectedUpHero = ctrl;
        selectedUpHero.Select(true);

        heroAttributeCtrl.SetData(
            OtherPlayerDataCenter.GetOthersHeroData(ctrl.thisHeroData.heroServerData.key,
                !OtherPlayerDataCenter.isLadderMatch));
    }

    public void OnPetClicked()
    {
        // Selecting the pet clears the hero selection, so a later click on that same hero is
        // handled again.
        if (selectedUpHero != null)
        {
            selectedUpHero.Select(false);
            selectedUpHero = null;
        }
        petSelectedMark.SetActive(true);

        heroAttributeCtrl.gameObject.SetActive(false);
        petAttributeCtrl.gameObject.SetActive(true);
        petAttributeCtrl.SetData();
    }

    public void OnOnOthersHeroDataReceived(HeroData data)
    {
        // Redraws only when the arriving data has the same heroID as the selected slot, and then
        // it uses the slot's own hero data.
        if (selectedUpHero == null)
        {
            return;
        }
        if (selectedUpHero.thisHeroData.heroTmpl.heroID == data.heroTmpl.heroID)
        {
            heroAttributeCtrl.SetData(selectedUpHero.thisHeroData);
        }
    }

    #endregion
}
