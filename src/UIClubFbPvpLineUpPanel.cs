/*
 * Edits the player's PVP lineup of up to eight heroes for the club battle. The panel keeps a
 * working list, heroInList, next to a snapshot from ClubBattleDataCenter. Every edit (pick,
 * remove, auto-fill, clear) changes the working list and then calls RefreshList, which rebuilds
 * the free hero grid, the eight slots and the save button state, in that order. Saving sends the
 * list to the server. The success callback stores it in the data center and, when the save came
 * from the close prompt, closes the panel.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

[ExecuteInEditMode]
public class UIClubFbPvpLineUpPanel : UIPanelCtrlBase
{
    public const int MAX_HERO_IN_COUNT = 8;
    /// <summary>
    /// Set on open and cleared on close, so it is non-null only while the panel is open.
    /// </summary>
    public static UIClubFbPvpLineUpPanel instance;

    public ClubFbHeroItem[] heroInCtrlArray;
    public UISuperGrid heroListGrid;
    public GameObject heroListItemPrefab;

    private List<ClubHeroHelpInfo> freeHeroList = new List<ClubHeroHelpInfo>();
    private List<HeroXYInfo> heroInList = new List<HeroXYInfo>();
    private List<HeroXYInfo> heroInListBackup;
    public UILabel totalCount;

    public GameObject normalSaveBtn;
    public GameObject graySaveBtn;

    /// <summary>
    /// Set when the close button finds unsaved changes, so that a successful save also closes the
    /// panel.
    /// </summary>
    private bool isClosingPanel = false;
    /// <summary>
    /// Updated by IsFormationChanged and read by the close and save buttons.
    /// </summary>
    private bool isChanged = false;

    protected override void _OnOpen(params object[] obj)
    {
        instance = this;

        // The snapshot keeps the list reference returned here, while heroInList gets its own copy
        // of the list. AutoUpHero replaces entries rather than editing them, so the snapshot keeps
        // its values.
        heroInListBackup = ClubBattleDataCenter.GetPvpHerosInList();
        heroInList.Clear();
        heroInList.AddRange(heroInListBackup);

        RefreshList();

        isClosingPanel = false;
        RequestDataFromDataCenter(true);
    }

    protected override void _OnClose()
    {
        RequestDataFromDataCenter(false);
        instance = null;
    }

    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            DynamicDataCenter.RequestData(EmDataType.CLUB_BATTLE_HERO_IN, OnHeroInSucess);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_HERO_IN, OnHeroInSucess);
        }
    }

    public void RefreshHeroInList()
    {
        for (int i = 0; i < MAX_HERO_IN_COUNT; i++)
        {
            if (i < heroInList.Count)
            {
                // Slots are filled in list order from the data center's hero info; unused slots
                // get null info and a null callback.
                heroInCtrlArray[i].SetHeroHelpInfo(ClubBattleDataCenter.GetHeroInfo(heroInList[i].key));
                heroInCtrlArray[i].SetCallback(gameObject, "OnHeroInItemClicked");
            }
            else
            {
                heroInCtrlArray[i].SetHeroHelpInfo(null);
                heroInCtrlArray[i].SetCallback(null, null);
            }
        }

        // Shows free slots over the maximum: three heroes in the lineup gives 5/8.
        totalCount.text = string.Format("{0}/{1}", MAX_HERO_IN_COUNT-heroInList.Count, MAX_HERO_IN_COUNT);
    }
    private void IsFormationChanged()
    {
        isChanged = false;
        // A different count, or a different key at any position, counts as a change, so reordering
        // the same heroes also enables saving. Coordinates are not compared.
        if(heroInList.Count != heroInListBackup.Count)
        {
            isChanged = true;
        }
        else
        {
            for (int i = 0; i < heroInList.Count; i++)
            {
                if (heroInList[i].key != heroInListBackup[i].key)
                {
                    isChanged = true;
                    break;
                }
            }
        }
        normalSaveBtn.SetActive(isChanged);
        graySaveBtn.SetActive(!isChanged);
        
    }

    public void RefreshFreeHeroList()
    {
        List<ClubHeroHelpInfo> allHeroList = ClubBattleDataCenter.GetCastleHeroList(HeroDataCenter.HeroListType.ALLCASETLE);
        freeHeroList.Clear();

        foreach(ClubHeroHelpInfo hero in allHeroList)
        {
            // A hero is free when its key is not among the first eight lineup entries.
            if(heroInList.Take(MAX_HERO_IN_COUNT).Any(hi=>hi.key == hero.rolekey)==false)
            {
                freeHeroList.Add(hero);
            }
        }

        heroListGrid.SetInfoList(freeHeroList, heroListItemPrefab, false, false);
        heroListGrid.SetCallBackFunction(gameObject, "OnHeroFreeItemClicked");
    }

    public void RefreshList()
    {
        RefreshFreeHeroList();
        RefreshHeroInList();
        IsFormationChanged();
    }

    public void SaveFormation()
    {
        // An empty lineup is not sent; a tip is shown instead.
        if (heroInList.Count > 0)
        {
            ClubBattleCGMessage.CG_Club_Battle_Pvp_HeroIn(ClubDataCenter.clubInfo.id, ClubBattleDataCenter.myCastleId, heroInList);
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_Arena_FormationCannotBeEmpty"));
        }
    }

    public void AutoUpHero()
    {
        List<ClubHeroHelpInfo> allHeroList = ClubBattleDataCenter.GetCastleHeroList(HeroDataCenter.HeroListType.ALLCASETLE);
        if (ReferenceEquals(allHeroList, null))
        {
            return;
        }

        // Fills slots from the start of the castle hero list, up to eight. Existing entries are
        // replaced with new ones, and entries beyond the filled range are left as they are.
        for(int i = 0; i < MAX_HERO_IN_COUNT && i < allHeroList.Count; i++)
        {
            if(i < heroInList.Count)
            {
                heroInList[i] = new HeroXYInfo();
                heroInList[i].key = allHeroList[i].rolekey;
                heroInList[i].coordId = i + 1;
            }
            else
            {
                HeroXYInfo hero = new HeroXYInfo();
                hero.key = allHeroList[i].rolekey;
                hero.coordId = i + 1;
                heroInList.Add(hero);
            }
            
        }

        RefreshList();
    }
    public void UpHero(long roleKey)
    {
        // The limit check comes first, so a ninth hero is logged and ignored.
        if (heroInList.Count >= MAX_HERO_IN_COUNT)
        {
            Debug.LogError("上阵英雄数量已经达到上限="+MAX_HERO_IN_COUNT);
            return;
        }
        HeroXYInfo hero = new HeroXYInfo();
        hero.key = roleKey;
        // The new hero takes the lowest 1-based coordinate not already in use. After a removal,
        // coordinates are not renumbered, so they may skip.
        int coord = 1;
        while (heroInList.Any(h => h.coordId == coord))
        {
            coord++;
        }
        hero.coordId = coord;
        heroInList.Add(hero);

        RefreshList();
    }
    public void DownHero(long roleKey)
    {
        // Removes only the first entry with the key. Breaking right after Remove stops the foreach
        // from moving on over the changed list, which would throw.
        foreach (HeroXYInfo h in heroInList)
        {
            if (h.key == roleKey)
            {
                heroInList.Remove(h);
                break;
            }
        }
        RefreshList();
    }
    public void OnHeroInSucess(params object[] param)
    {
        int type = ClubBattleDataCenter.CLUB_BATTLE_TYPE_PVP;
        // With no argument the reply is taken as a PVP save; any other type is logged and ignored.
        if(param.Length > 0)
        {
            type = (int)param[0];
        }
        if (type != ClubBattleDataCenter.CLUB_BATTLE_TYPE_PVP)
        {
            Debug.LogError("OnHeroInSucess Error: type("+type+") != 2");
            return;
        }
        ClubBattleDataCenter.SavePvpHerosInList(heroInList);
        UIPopTipsManager.PopText(StormLocalization.Get("Id_General_SaveSucceed"));
        // When the save came from the close prompt, the panel closes now; otherwise the save
        // button state is recomputed.
        if (isClosingPanel)
        {
            isClosingPanel = false;
            CloseClick();
        }
        else
        {
            IsFormationChanged();
        }
    }

    //============================================================================================
    // UI event
    //============================================================================================
    public void OnCloseBtnClicked()
    {
        if(!isChanged)
        {
            CloseClick();
            return;
        }

        isClosingPanel = true;
        // The prompt names SaveFormation and CloseClick as its handlers. Because isClosingPanel is
        // set, a save closes the panel only once OnHeroInSucess runs.
        MUtils.ShowNotice(StormLocalization.Get("Arena_SaveOrNot"), gameObject, "SaveFormation", "CloseClick");
    }

    public void OnHeroFreeItemClicked(UISuperGridItemCtrl ctrlbase)
    {
        ClubFbHeroItem ctrl = ctrlbase as ClubFbHeroItem;
        // The free grid's callback passes the base item type, so it is cast to ClubFbHeroItem to
        // read the hero key.
        UpHero(ctrl.clubHeroHelpInfo.rolekey);
    }
    public void OnHeroInItemClicked(ClubFbHeroItem ctrl)
    {
        DownHero(ctrl.clubHeroHelpInfo.rolekey);
    }
    public void OnAutomaticSelectBtnClicked()
    {
        AutoUpHero();
    }
    public void OnRemoveAllBtnClicked()
    {
        heroInList.Clear();
        RefreshList();
    }
    public void OnSaveBtnClicked()
    {
        // Saving does nothing while the lineup matches the snapshot.
        if (isChanged)
        {
            SaveFormation();
        }
    }
}
