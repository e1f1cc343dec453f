using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle HUD's list of heroes that can be sent onto towers during the placing phase: one slot
/// (UIHeroTowerOnItem) per hero of LevelTowerHero.heroList, of which only the heroes still free
/// show. A slot's tap, or its drag dropped on a tower, sends its hero through the battle panel's
/// OnItemClick to the selected tower.
/// </summary>
public class UIBattleHeroList : MonoBehaviour
{
    public static UIBattleHeroList instance;

    public UIGrid heroGrid;

    public GameObject heroItemPrefab;

    /// <summary>
    /// Slot i holds hero i of LevelTowerHero.heroList; slots made for a longer list before are
    /// kept and hidden.
    /// </summary>
    private List<UIHeroTowerOnItem> heroItems = new List<UIHeroTowerOnItem>();

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    public void Init()
    {
        instance = this;
        for (int i = 0; i < LevelTowerHero.heroList.Count; i++)
        {
            if (i >= heroItems.Count)
            {
                UIHeroTowerOnItem item = NGUITools.AddChild(heroGrid.gameObject, heroItemPrefab).GetComponent<UIHeroTowerOnItem>();
                item.msgReceiver = gameObject;
                item.msgFunction = "OnHeroItemClick";
                heroItems.Add(item);
            }
            heroItems[i].Init(i, false);
            heroItems[i].SetData(LevelTowerHero.heroList[i]);
        }
        ShowHeroList();
        RefreshHeroGrid();
    }

    private void OnHeroItemClick(UIHeroTowerOnItem item)
    {
        UIBattlePanel.instance.OnItemClick(item.towerHeroData);
    }

    public void ShowHeroList()
    {
        gameObject.SetActive(true);
    }

    public void HideHeroList()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the slots of the heroes still free (not on a tower) and lays them out.
    /// </summary>
    public void RefreshHeroGrid()
    {
        for (int i = 0; i < heroItems.Count; i++)
        {
            heroItems[i].gameObject.SetActive(i < LevelTowerHero.heroList.Count && LevelTowerHero.heroList[i].isFree);
        }
        if (heroGrid != null)
        {
            heroGrid.Reposition();
        }
    }

    /// <summary>
    /// True when no tower slot is left for another hero.
    /// </summary>
    public bool IsReachMaxPveCount()
    {
        return !LevelTowerHero.hasRemainTower;
    }
}
