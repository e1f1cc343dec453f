/*
 * Edits the arena lineup in arrays indexed by slot number, with element 0 unused. Item i of
 * arenaUpHeroItemList shows element i + 1. Opening reloads both arrays from
 * ArenaDataCenter.GetMyFormation and the hero list from HeroDataCenter sorted by power, then
 * redraws both views. Every add, remove or swap ends in OnLineUpChanged, which recomputes
 * beChanged against orgUpHeroArray and redraws the slots, updating upHeroCount. Closing calls
 * SaveFormation.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The arena lineup: the slots (1-based, up to maxHeroCount unlocked) and the player's heroes by
/// power. Clicking a hero puts it on the first free slot, clicking a slot takes its hero off, and
/// dragging one slot onto another swaps them. tempUpHeroArray holds the edited lineup,
/// orgUpHeroArray the saved one; SaveFormation sends the edited one when it differs.
/// </summary>
public class ArenaLineUpPanel : UIPanelCtrlBase
{
    public List<ArenaUpHeroItemCtrl> arenaUpHeroItemList = new List<ArenaUpHeroItemCtrl>();
    public UISuperGrid heroListGrid;
    public GameObject heroListItemPrefab;

    protected int maxHeroCount;
    protected ArenaUpHeroPosData[] orgUpHeroArray;
    protected ArenaUpHeroPosData[] tempUpHeroArray;
    protected List<HeroData> sortedHeroList = new List<HeroData>();
    protected bool beChanged;
    protected bool hasDidSave;
    protected int upHeroCount;

    protected virtual void Awake()
    {
        // One extra element lets slots 1 to maxFormationSize index the array directly; a size of 5
        // gives 6 elements with element 0 unused.
        orgUpHeroArray = new ArenaUpHeroPosData[StaticDataCenter.maxFormationSize + 1];
        tempUpHeroArray = new ArenaUpHeroPosData[orgUpHeroArray.Length];
    }

    protected override void _OnOpen(params object[] obj)
    {
        PlayerExpTemplateVO playerExpTemplateVO = StaticDataCenter.GetPlayerExpTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.lv);
        if (playerExpTemplateVO != null)
        {
            // With no table row for the level, maxHeroCount keeps its previous value, which is 0
            // on the first open, and then every slot number exceeds it in the Init call below.
            maxHeroCount = playerExpTemplateVO.pvpPlayer;
        }
        for (int i = 0; i < arenaUpHeroItemList.Count; i++)
        {
            // Slot numbers are 1-based. With maxHeroCount 3, items 0 to 2 get slots 1 to 3
            // unlocked, and item 3 gets slot 4 flagged by i + 1 > maxHeroCount.
            arenaUpHeroItemList[i].Init(i + 1, i + 1 > maxHeroCount, OnExhangeHeroPos);
            arenaUpHeroItemList[i].msgReceiver = gameObject;
            arenaUpHeroItemList[i].msgFunction = "OnUpHeroClicked";
        }
        for (int i = 0; i < orgUpHeroArray.Length; i++)
        {
            // Both arrays are reset on every open, so edits from an earlier open are dropped. The
            // entries are structs, so one value assigned to both gives two independent copies.
            orgUpHeroArray[i] = tempUpHeroArray[i] = ArenaUpHeroPosData.empty;
        }
        foreach (ArenaEmbattleInfo item in ArenaDataCenter.GetMyFormation())
        {
            // Formation entries with index 0 or past the array's end are skipped.
            if (item.index > 0 && item.index < orgUpHeroArray.Length)
            {
                orgUpHeroArray[item.index] = tempUpHeroArray[item.index] = new ArenaUpHeroPosData(item.heroKey, item.heroId);
            }
        }
        // A fresh open starts unchanged, so closing without edits sends nothing.
        beChanged = false;
        hasDidSave = false;
        sortedHeroList.Clear();
        sortedHeroList.AddRange(HeroDataCenter.GetHeroData(0));
        sortedHeroList.Sort(HeroDataCenter.SortHeroByPower);
        RefreshUpHeroList();
        RefreshHeroList();
    }

    protected override void _OnClose()
    {
        SaveFormation();
    }

    /// <summary>Shows each slot's hero and counts the heroes on the lineup.</summary>
    public void RefreshUpHeroList()
    {
        upHeroCount = 0;
        // The loop is bounded by both the item count and the array length, so neither can be
        // indexed past its end.
        for (int i = 0; i < arenaUpHeroItemList.Count && i + 1 < tempUpHeroArray.Length; i++)
        {
            long key = tempUpHeroArray[i + 1].heroKey;
            if (key > 0)
            {
                upHeroCount++;
            }
            // Locked slots are not redrawn, but their heroes still count toward upHeroCount.
            if (!arenaUpHeroItemList[i].isLocked)
            {
                arenaUpHeroItemList[i].SetData(key > 0 ? HeroDataCenter.GetHeroDataByHeroKey(key) : null);
            }
        }
    }

    public void RefreshHeroList()
    {
        heroListGrid.SetInfoList(sortedHeroList, heroListItemPrefab);
        heroListGrid.SetCallBackFunction(gameObject, "OnHeroListItemClicked");
    }

    /// <summary>A hero of the list goes to the first free slot, unless it is already on the lineup.</summary>
    public void OnHeroListItemClicked(UISuperGridItemCtrl item)
    {
        // nDataIndex is range-checked, so an index outside sortedHeroList gives null and the click
        // is ignored.
        HeroData hero = item.nDataIndex >= 0 && item.nDataIndex < sortedHeroList.Count ? sortedHeroList[item.nDataIndex] : null;
        // FindUpPos returns -1 when the key is absent, so a result above 0 means the hero already
        // stands on a slot.
        if (hero == null || FindUpPos(hero.heroServerData.key) > 0)
        {
            return;
        }
        // Only slots up to maxHeroCount are filled, taking the lowest free one; when all of them
        // are taken the click does nothing.
        for (int pos = 1; pos <= maxHeroCount && pos < tempUpHeroArray.Length; pos++)
        {
            if (tempUpHeroArray[pos].heroKey <= 0)
            {
                tempUpHeroArray[pos] = new ArenaUpHeroPosData(hero.heroServerData.key, hero.heroTmpl.heroID);
                OnLineUpChanged();
                return;
            }
        }
    }

    /// <summary>A click on a slot takes its hero off the lineup.</summary>
    public void OnUpHeroClicked(ArenaUpHeroItemCtrl item)
    {
        // Clicks on empty slots are ignored, so they do not mark the lineup changed.
        if (item.thisIndex > 0 && item.thisIndex < tempUpHeroArray.Length && tempUpHeroArray[item.thisIndex].heroKey > 0)
        {
            tempUpHeroArray[item.thisIndex] = ArenaUpHeroPosData.empty;
            OnLineUpChanged();
        }
    }

    protected void OnExhangeHeroPos(int draggedPos, int targetPos)
    {
        // Positions of 0 or outside the array are rejected; swapping with an empty slot moves the
        // hero there and empties the source.
        if (draggedPos <= 0 || targetPos <= 0 || draggedPos >= tempUpHeroArray.Length || targetPos >= tempUpHeroArray.Length)
        {
            return;
        }
        ArenaUpHeroPosData dragged = tempUpHeroArray[draggedPos];
        tempUpHeroArray[draggedPos] = tempUpHeroArray[targetPos];
        tempUpHeroArray[targetPos] = dragged;
        OnLineUpChanged();
    }

    int FindUpPos(long heroKey)
    {
        for (int pos = 1; pos < tempUpHeroArray.Length; pos++)
        {
            if (tempUpHeroArray[pos].heroKey == heroKey)
            {
                return pos;
            }
        }
        return -1;
    }

    void OnLineUpChanged()
    {
        // beChanged is recomputed from scratch, so undoing an edit clears it again; swapping slots
        // 1 and 2 twice leaves it false.
        beChanged = false;
        for (int pos = 1; pos < tempUpHeroArray.Length; pos++)
        {
            if (tempUpHeroArray[pos].heroKey != orgUpHeroArray[pos].heroKey)
            {
                beChanged = true;
            }
        }
        RefreshUpHeroList();
    }

    /// <summary>Sends the edited lineup, slots in order, when it differs from the saved one.</summary>
    public virtual void SaveFormation()
    {
        // Nothing is sent when the lineup is unchanged or has no hero up, so an edit that leaves
        // every slot empty is not sent.
        if (!beChanged || upHeroCount <= 0)
        {
            return;
        }
        List<ArenaEmbattleInfo> embattleList = new List<ArenaEmbattleInfo>();
        for (int pos = 1; pos < tempUpHeroArray.Length; pos++)
        {
            if (tempUpHeroArray[pos].heroKey > 0)
            {
                ArenaEmbattleInfo info = new ArenaEmbattleInfo();
                info.heroKey = tempUpHeroArray[pos].heroKey;
                info.heroId = tempUpHeroArray[pos].heroId;
                // index carries the slot number, which is the same value _OnOpen uses to place
                // formation entries.
                info.index = pos;
                embattleList.Add(info);
            }
        }
        ArenaCGMessage.CG_Arena_Embattle_Hero(embattleList, true);
        // The saved copy is updated right after sending, without waiting for a reply, so a later
        // close compares against what was just sent.
        tempUpHeroArray.CopyTo(orgUpHeroArray, 0);
        hasDidSave = true;
        beChanged = false;
    }
}
