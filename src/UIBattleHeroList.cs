using UnityEngine;

/// <summary>
/// The battle HUD's list of heroes that can be sent onto towers during the placing phase.
/// </summary>
public class UIBattleHeroList : MonoBehaviour
{
    public static UIBattleHeroList instance;

    public UIGrid heroGrid;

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
        ShowHeroList();
        RefreshHeroGrid();
    }

    public void ShowHeroList()
    {
        gameObject.SetActive(true);
    }

    public void HideHeroList()
    {
        gameObject.SetActive(false);
    }

    public void RefreshHeroGrid()
    {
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
