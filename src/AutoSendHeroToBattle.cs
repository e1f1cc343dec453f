/*
 * Places heroes on battle towers automatically, driven by the current wave's GM template entries.
 * Init caches the wave's entries and reloads them only when the wave ID changes. It records a
 * distance checkpoint from the first EnemyCloseToEn entry, queues TimeCountdown entries and
 * creates hero server data through AddTempHeroes. Battle code then calls TryAutoSendHeroToBattle
 * for event-driven types, or TryAutoSendHeroToBattleByTime with the elapsed time. Both spawn
 * through CreateHero and may play a dialogue. Init must run first, since AddTempHeroes and Init's
 * own loop read the cached list without a null check.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// AutoSendHeroToBattle
/// </summary>
public class AutoSendHeroToBattle
{
    private const bool ENABLE_LOG = false;

    static private int curWaveID = 0;
    static private List<GMTemplateVO> curWaveItemTmplList = null;

    static private List<HeroData> temporaryHeroList = new List<HeroData>();

    /// <summary>
    /// int.MinValue means no pending checkpoint. Init sets it from an EnemyCloseToEn entry's arg,
    /// and TryAutoSendHeroToBattle resets it to MinValue once that type fires.
    /// </summary>
    static public int enemyEndDistCheckPoint = int.MaxValue;

    /// <summary>
    /// Holds TimeCountdown entries that have not fired yet. Entries are removed as they fire, so
    /// each one fires at most once per Init.
    /// </summary>
    static public List<GMTemplateVO> autoSendHeroByTimeList = new List<GMTemplateVO>();

    static public void Init(int waveID)
    {
        // A repeated Init for the same wave reuses the cached list, but the time list and
        // checkpoint below are still rebuilt from it.
        if (curWaveID != waveID)
        {
            curWaveID = waveID;
            curWaveItemTmplList = StaticDataCenter.GetGMTemlateVOsByWaveID(waveID);
            temporaryHeroList.Clear();
        }

        autoSendHeroByTimeList.Clear();
        enemyEndDistCheckPoint = int.MinValue;
        for (int i = 0; i < curWaveItemTmplList.Count; ++i)
        {
            GMTemplateVO gmItemTmpl = curWaveItemTmplList[i];
            // Only the first EnemyCloseToEn entry sets the checkpoint; later ones are ignored
            // here.
            if (enemyEndDistCheckPoint == int.MinValue &&
                gmItemTmpl.heroAutoEnterBattleType == (int)EmAutoSendHeroToBattleType.EnemyCloseToEn)
            {
                enemyEndDistCheckPoint = gmItemTmpl.heroAutoEnterBattleArg;
            }
            else if (gmItemTmpl.heroAutoEnterBattleType == (int)EmAutoSendHeroToBattleType.TimeCountdown)
            {
                autoSendHeroByTimeList.Add(gmItemTmpl);
            }
        }

        AddTempHeroes();
    }

    static public void TryAutoSendHeroToBattle(int waveID, EmAutoSendHeroToBattleType type, int arg = 0)
    {
        if (curWaveItemTmplList == null)
        {
            return;
        }

        for (int i = 0; i < curWaveItemTmplList.Count; ++i)
        {
            GMTemplateVO gmItemTmpl = curWaveItemTmplList[i];
            if (gmItemTmpl.heroAutoEnterBattleType != (int)type)
            {
                continue;
            }
            // CreateMonster entries need an exact arg match, e.g. arg 3 only fires entries whose
            // heroAutoEnterBattleArg is 3. Other types match by type alone. Every matching entry
            // fires on each call.
            if (type == EmAutoSendHeroToBattleType.CreateMonster && gmItemTmpl.heroAutoEnterBattleArg != arg)
            {
                continue;
            }

            if (gmItemTmpl.heroAutoEnterBattleType == (int)EmAutoSendHeroToBattleType.EnemyCloseToEn)
            {
                enemyEndDistCheckPoint = int.MinValue;
            }

            CreateHero(gmItemTmpl.towerID, gmItemTmpl.itemID);
            if (gmItemTmpl.speakID > 0)
            {
                DialogueLogic.PlayDialog(gmItemTmpl.speakID);
            }
        }
    }

    static public void TryAutoSendHeroToBattleByTime(EmAutoSendHeroToBattleType type, int battleTime)
    {
        if (autoSendHeroByTimeList.Count == 0)
        {
            return;
        }

        for (int i = 0; i < autoSendHeroByTimeList.Count; ++i)
        {
            GMTemplateVO gmItemTmpl = autoSendHeroByTimeList[i];
            // An entry fires on the first call where battleTime reaches its arg, e.g. an arg of 30
            // fires once battleTime is 30 or more.
            if (gmItemTmpl.heroAutoEnterBattleArg > battleTime)
            {
                continue;
            }

            HeroAI ha = CreateHero(gmItemTmpl.towerID, gmItemTmpl.itemID);
            if (gmItemTmpl.speakID > 0)
            {
                DialogueLogic.PlayDialog(gmItemTmpl.speakID);
            }

            autoSendHeroByTimeList.RemoveAt(i);
            // Steps back after RemoveAt so the element shifted into index i is not skipped.
            --i;
        }
    }

    static public void AddTempHeroes()
    {
        for (int i = 0; i < curWaveItemTmplList.Count; ++i)
        {
            GMTemplateVO gmItemTmpl = curWaveItemTmplList[i];

            // Server data is created only for Hero-type entries whose auto-enter type is above
            // zero.
            if (gmItemTmpl.itemType == (int)EmAutoSendHeroType.Hero && gmItemTmpl.heroAutoEnterBattleType > 0)
            {
                GuideHeroDatas.CreateHeroServerDataByID(gmItemTmpl.itemID);
            }
        }
    }

    static public HeroAI CreateHero(int towerMarkID, int heroID, int heroKey = -1)
    {
        for (int i = 0; i < LevelManagerBattle.towerCtrlList.Count; ++i)
        {
            TowerCtrl tc = LevelManagerBattle.towerCtrlList[i];
            if (tc.towerID != towerMarkID)
            {
                continue;
            }

            HeroAI ha = tc.myHero;
            // If this tower already holds a hero, an error is logged and the search goes on to
            // later towers with the same ID. Null is returned when none of them is free.
            if (ha == null)
            {
                ha = LevelManagerBattle.instance.CreateHero(tc, 0, heroID, heroKey);
                tc.ShowTowerMark();
                tc.UpdateTowerShow();
                return ha;
            }
            else
            {
                Debug.LogError("there is a hero on tower stage");
            }
        }

        return null;
    }
}
