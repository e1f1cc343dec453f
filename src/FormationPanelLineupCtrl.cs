using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lineup slots of the formation screen, 1-based, unlocked up to the role level's pvpPlayer
/// count. It shows the formation's heroes, keeps one slot selected for the panel's hero view, puts
/// a chosen hero on the selected slot (CG_Change_Hero) and swaps two slots when one is dragged onto
/// the other (CG_Exchange_Hero_Index). The formation panel has two: the normal view and the drag
/// view.
/// </summary>
public class FormationPanelLineupCtrl : MonoBehaviour
{
    public FormationPanel formationPanel;
    public FormationPanelLineUpCtrlCreator creator;
    public UIScrollView itemListScrollview;
    /// <summary>The slot items, slot 1 first; the creator hands them on.</summary>
    public List<ArenaUpHeroItemCtrl> arenaUpHeroItemList = new List<ArenaUpHeroItemCtrl>();

    private int selectPos = 1;
    private int unlockCount;
    // The slot and hero of the change request sent last: the server's reply names neither.
    private int changingPos;
    private long changingHeroKey;
    private int upEffectPos;

    /// <summary>
    /// Selects slot pos (one that is locked or out of range falls back to slot 1). init sets the
    /// slots up for the role's level and moves the list to its start; without it only the heroes
    /// are shown again, as when the other view hands its selection back.
    /// </summary>
    public void OnOpen(int pos, bool init)
    {
        if (creator != null)
        {
            creator.Create();
        }
        if (init)
        {
            PlayerExpTemplateVO expVO = StaticDataCenter.GetPlayerExpTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.lv);
            unlockCount = expVO != null ? expVO.pvpPlayer : 0;
            for (int i = 0; i < arenaUpHeroItemList.Count; i++)
            {
                arenaUpHeroItemList[i].Init(i + 1, i + 1 > unlockCount, OnExhangeHeroPos);
                arenaUpHeroItemList[i].msgReceiver = gameObject;
                arenaUpHeroItemList[i].msgFunction = "OnUpHeroItemClicked";
            }
        }
        selectPos = IsOpenPos(pos) ? pos : 1;
        RefreshUpHeroList();
        if (init && itemListScrollview != null)
        {
            itemListScrollview.ResetPosition();
        }
    }

    public void OnClose()
    {
        changingPos = 0;
        changingHeroKey = 0;
        upEffectPos = 0;
        for (int i = 0; i < arenaUpHeroItemList.Count; i++)
        {
            arenaUpHeroItemList[i].Select(false);
        }
    }

    public int GetSelectPos()
    {
        return selectPos;
    }

    /// <summary>Shows the formation's hero on each open slot and selects the chosen slot again.</summary>
    public void RefreshUpHeroList()
    {
        List<ArenaEmbattleInfo> formation = ArenaDataCenter.GetMyFormation();
        for (int i = 0; i < arenaUpHeroItemList.Count; i++)
        {
            if (arenaUpHeroItemList[i].isLocked)
            {
                continue;
            }
            arenaUpHeroItemList[i].SetData(GetHeroOnPos(formation, i + 1));
        }
        SelectPos(selectPos);
    }

    /// <summary>A click on an open slot selects it; a locked slot has shown its unlock tip.</summary>
    public void OnUpHeroItemClicked(ArenaUpHeroItemCtrl item)
    {
        if (item == null || item.isLocked)
        {
            return;
        }
        SelectPos(item.thisIndex);
    }

    /// <summary>
    /// Asks to put the hero on the selected slot; the formation changes once the server confirms
    /// (OnServerReceivedChangeHero).
    /// </summary>
    public void UpHero(HeroData data)
    {
        if (data == null || !IsOpenPos(selectPos))
        {
            return;
        }
        changingPos = selectPos;
        changingHeroKey = data.heroServerData.key;
        HeronewCGMessage.CG_Change_Hero(changingPos, changingHeroKey);
    }

    /// <summary>
    /// The server took the change asked for last: its hero stands on its slot (replacing the hero
    /// there) and the slot is kept for OnHeroUpEffect.
    /// </summary>
    public void OnServerReceivedChangeHero()
    {
        upEffectPos = changingPos;
        if (changingPos > 0)
        {
            int pos = changingPos;
            long heroKey = changingHeroKey;
            List<ArenaEmbattleInfo> formation = ArenaDataCenter.GetMyFormation();
            formation.RemoveAll(info => info.index == pos || info.heroKey == heroKey);
            HeroData hero = HeroDataCenter.GetHeroDataByHeroKey(heroKey);
            if (hero != null)
            {
                ArenaEmbattleInfo info = new ArenaEmbattleInfo();
                info.heroKey = heroKey;
                info.index = pos;
                info.heroId = hero.heroTmpl.heroID;
                formation.Add(info);
            }
            changingPos = 0;
            changingHeroKey = 0;
            ArenaDataCenter.OnMyFormationUpdated();
        }
        RefreshUpHeroList();
    }

    /// <summary>Plays the slot and portrait effects on the slot a hero was just put on.</summary>
    public void OnHeroUpEffect()
    {
        if (upEffectPos < 1 || upEffectPos > arenaUpHeroItemList.Count)
        {
            return;
        }
        ArenaUpHeroItemCtrl item = arenaUpHeroItemList[upEffectPos - 1];
        upEffectPos = 0;
        item.PlayEffectSlot();
        item.PlayEffectUp();
    }

    /// <summary>
    /// A hero dragged onto another open slot swaps places with whatever stands there; the
    /// selection follows the dragged hero. A drop on a locked or missing slot is ignored.
    /// </summary>
    private void OnExhangeHeroPos(int draggedPos, int targetPos)
    {
        if (!IsOpenPos(draggedPos) || !IsOpenPos(targetPos))
        {
            return;
        }
        HeronewCGMessage.CG_Exchange_Hero_Index(draggedPos, targetPos);
        foreach (ArenaEmbattleInfo info in ArenaDataCenter.GetMyFormation())
        {
            if (info.index == draggedPos)
            {
                info.index = targetPos;
            }
            else if (info.index == targetPos)
            {
                info.index = draggedPos;
            }
        }
        if (selectPos == draggedPos)
        {
            selectPos = targetPos;
        }
        ArenaDataCenter.OnMyFormationUpdated();
        RefreshUpHeroList();
    }

    private bool IsOpenPos(int pos)
    {
        return pos >= 1 && pos <= unlockCount && pos <= arenaUpHeroItemList.Count;
    }

    private void SelectPos(int pos)
    {
        selectPos = pos;
        ArenaUpHeroItemCtrl selected = null;
        for (int i = 0; i < arenaUpHeroItemList.Count; i++)
        {
            bool isSelected = i + 1 == pos;
            arenaUpHeroItemList[i].Select(isSelected);
            if (isSelected)
            {
                selected = arenaUpHeroItemList[i];
            }
        }
        if (selected != null && formationPanel != null)
        {
            formationPanel.OnSelectedHeroChanged(selected);
        }
    }

    private static HeroData GetHeroOnPos(List<ArenaEmbattleInfo> formation, int pos)
    {
        foreach (ArenaEmbattleInfo info in formation)
        {
            if (info.index == pos)
            {
                return HeroDataCenter.GetHeroDataByHeroKey(info.heroKey);
            }
        }
        return null;
    }
}
