/*
 * Runs one battle scene in which heroes are placed on towers and monsters follow paths toward end
 * points: it loads assets, builds towers from level marks, pools actor objects, steps a battle
 * state machine each frame, tracks resources and mana, and reports the result. InitializeLevel
 * reads the wave template and sets INIT; StartLevel moves to ANIMATION or FORMATIONS; StartPrepare
 * moves to PREPARING, which Update turns into FIGHTING through StartBattle; WinLose or StopLevel
 * move to END, and Release resets to NONE. Resources, mana, wave data, the tower list, the object
 * pool and the battle state are static, so other classes read them through static helpers that
 * return defaults when no instance exists. Removed actors go into a pool keyed by template id, and
 * CreateEnemy, CreateSummon and CreateNpc take from it before building new objects.
 */
using UnityEngine;
using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class LevelManagerBattle : LevelManagerBase
{
	/// <summary>
	/// Time scale passed to Main.SetGameSlow by BossDieEffect while at least one boss-death effect
	/// is active.
	/// </summary>
	public const float BOSS_DIE_SLOW_SCALE = 0.5f; 
	public const float BOSS_DIE_SLOW_TIME = 1f;
	/// <summary>
	/// Upper bound on heroes held in heroList plus preloadList when PreLoadInHeros decides how many
	/// more to preload.
	/// </summary>
	public const int PRELOAD_HERO_COUNT = 4;
    /// <summary>
    /// Static so towers, UI and tower-hero logic can read the current build resource. ChangeRes is
    /// the path that keeps it from going negative.
    /// </summary>
    public static SafeInt heroRes;
	/// <summary>
	/// Current mana, always clamped by ChangeMana to the range 0..maxMana.
	/// </summary>
	public static SafeInt curMana;
	public static int maxMana;
    /// <summary>
    /// Optional per-wave template for a timed window of faster mana recovery; null when the wave
    /// has none, and then only the normal recovery runs.
    /// </summary>
    private RestoreMpVO speedUpManaRecover;
    /// <summary>
    /// Seconds accumulated toward the next normal mana tick; reset to 0 after each tick and in
    /// InitWaveData.
    /// </summary>
    private float manaRecverTimer;                                      //正常回法 计数器
    /// <summary>
    /// Seconds accumulated toward the next fast mana tick, only advanced while the fast window is
    /// open.
    /// </summary>
    private float speedUpManaRecverTimer;                             //加速回法 计数器
	public WaveSpawn waveSpawn = new WaveSpawn();

	private string[] boxResouces = new string[]{ "BaoXiang1", "BaoXiang2", "BaoXiang3" };
	/// <summary>
	/// Null when the level has no box marks; GetMainFilesToBeDownload decides which, and Update and
	/// Restart check for null before using it.
	/// </summary>
	public BoxManager boxManager;

	/// <summary>
	/// Shared battle phase. CanResetHeroAIAttr compares it with &lt;= PREPARING, so it depends on
	/// the enum declaring NONE, INIT, ANIMATION, FORMATIONS and PREPARING before FIGHTING and END.
	/// </summary>
	private static EBattleState battleSceneState;


	public int newMonsterId;
	/// <summary>
	/// Counted up by CreateMonster and compared with enemyDiedNum in CheckEnemyDieWinLose to decide
	/// whether every spawned enemy is gone.
	/// </summary>
	public int enemySpawnedNum;
	public SafeInt enemyKilledNum;
	public SafeInt enemyDiedNum;
	public int totalMonsterNum;
	/// <summary>
	/// Nesting counter for boss-death slow motion; BossDieEffect raises and lowers it and only
	/// changes game speed when it sits at 0 or 1.
	/// </summary>
	public static int isPlayBossDieEffect = 0;
	/// <summary>
	/// The boss whose info is shown on the level panel; ShowBossInfo replaces it when it is null or
	/// dead, and StartLevel clears it.
	/// </summary>
	public static MonsterAI curBossAI;
	
	public NpcAI npcAI;

	/// <summary>
	/// Set in Awake and cleared in OnDestroy; the static helpers treat null as "no battle running".
	/// </summary>
	public static LevelManagerBattle instance;

	private string[] endPointResouces = new string[]{
		"ZhongDian01_ShouJi01",
		"ZhongDian01_SiWang01",
		};

	private string[] commonEffectRes = new string[]{
		"chusheng",
		"kongtawei",
		"siwang",
		"xuanzhongtawei",
		"Hero_Flag",
		"suduxian",
		"GhostFire",
		"ChangJing_HuiLanDian",
	};

    /// <summary>
    /// Pool of inactive actor GameObjects keyed by template id. It is static, so it outlives one
    /// manager instance until UnloadMonstersAssets clears it. Monsters, summons and the NPC all
    /// share it, so an object taken out may carry a different actor component than the caller
    /// needs.
    /// </summary>
    static Dictionary<int, Queue<GameObject>> monsterObjectQueue = new Dictionary<int, Queue<GameObject>>(); //保存怪物对象的队列

    /// <summary>
    /// Filled by CreateTowerList from the level's tower marks; cleared and rebuilt each time that
    /// runs.
    /// </summary>
    public static List<TowerCtrl> towerCtrlList = new List<TowerCtrl>();        //英雄士兵塔

	/// <summary>
	/// Transforms moved onto the "CastSkillPlayer" layer during a skill cast screen effect, kept so
	/// ResetCastSkillEffects can move them back.
	/// </summary>
	List<Transform> castSkillEffectList = new List<Transform>();

	public static UIBattlePanel battlePanel;
	public static BattleNormalSetVO waveData;
	public static BattleLevelInfoVO levelData;

	public static int enemyHpRatio;
	public static int enemyAttackRatio;
	public static int enemyArmorRatio;
	public static int enemyMagicResistanceRatio;
	
	//部分技能会改变UI中的技能排列顺序
	private static List<SkillAIHero> skillAIHeroList = new List<SkillAIHero>();
	
	/// <summary>
	/// Returns the first tower with no hero, in list order, skipping towers whose towerID is
	/// negative; null when every usable tower is occupied.
	/// </summary>
	public static TowerCtrl GetFirstEmptyTowerCtrl()
	{
		foreach(TowerCtrl ctrl in towerCtrlList)
		{
            if (ctrl.towerID < 0)
            {
                continue;
            }
			if(ctrl.myHero == null)
				return ctrl;
		}
		return null;
	}
	
	/// <summary>
	/// Returns the first occupied tower whose hero reports it can level up, or null.
	/// </summary>
	public static TowerCtrl GetFirstCanLevelUpTowerCtrl()
	{
		foreach(TowerCtrl ctrl in towerCtrlList)
		{
			if(ctrl.myHero != null && ctrl.myHero.CanLevelUp())
				return ctrl;
		}
		return null;
	}

	/// <summary>
	/// Adds a TowerCtrl to each tower mark's GameObject. In an elite battle with the TowerReduce
	/// event above 0, one mark id greater than 0 is picked at random and its mark gets no tower.
	/// Example: mark ids 1, 2, 3 and -1 give candidates [1, 2, 3]; a random index of 1 picks id 2,
	/// so only the marks with ids 1, 3 and -1 get towers.
	/// </summary>
	public void CreateTowerList()
	{
		towerCtrlList.Clear();

        int indexDelete = -1;
        if (Main.battleType == BattleType.ELITE_BATTLE)
        {
            int nTowerReduceValue = Singleton<EliteCopyManager>.Instance.GetEliteSpecialEvent(EnumEliteCopySpecialEvent.TowerReduce);
            if (nTowerReduceValue > 0)
            {
                List<int> listTowerID = new List<int>();
                foreach (TowerMark mark in levelInfo.towerMarkList)
                {
                    if (mark.id > 0)
                    {
                        listTowerID.Add(mark.id);
                    }
                }
                System.Random random = new System.Random();
                // The random index is replaced by the tower id stored at that index, so
                // indexDelete holds a mark id from here on, not a list position.
                indexDelete = random.Next(0, listTowerID.Count);
                indexDelete = listTowerID[indexDelete];
            }
        }

		foreach(TowerMark mark in levelInfo.towerMarkList)
		{
            if (indexDelete > -1 && mark.id == indexDelete)
            {
                continue;
            }
			TowerCtrl ctrl = mark.gameObject.AddComponent<TowerCtrl>();
			towerCtrlList.Add(ctrl);
		}
	}

	/// <summary>
	/// Starts loading the assets the level needs and creates the end points, path entrance actors
	/// and NPC. The box assets and BoxManager are only set up when the level has box marks.
	/// </summary>
	public override void GetMainFilesToBeDownload()
	{
		base.GetMainFilesToBeDownload();

		if(levelInfo.boxMarkList.Count > 0)
		{
			foreach(string res in boxResouces)
				AssetBundleLoader.GetInstance().LoadAsset(res);
			boxManager = new BoxManager(this);
		}
		else
		{
			boxManager = null;
		}

		foreach(string res in endPointResouces)
			AssetBundleLoader.GetInstance().LoadAsset(res);

        foreach (string res in commonEffectRes)
			AssetBundleLoader.GetInstance().LoadAsset(res);

		for(int i = 0; i < levelInfo.endMarkList.Count; i++)
		{
			CreateEndPoint(levelInfo.endMarkList[i]);
		}

        for (int i = 0; i < levelInfo.pathEntranceMarkList.Count; i++)
        {
            levelInfo.pathEntranceMarkList[i].LoadActorAsset();
        }

		// CreateNpc reads waveData.defenseModeNPC, so waveData must already be loaded by
		// InitializeLevel before this runs.
		CreateNpc(levelInfo.npcMark);
	}

	/// <summary>
	/// Preloads the battle-start sound, the level's first sound and one background track picked at
	/// random from soundID2. The chosen id is kept in curryBgMusic so StartBattle plays that same
	/// track.
	/// </summary>
	public override void LoadSoundFile()
	{
		if (waveData != null)
		{
			AudioMgr.OnlyLoadSoundFile("yinxiao/a_zhandoukaishi");

			int levelID = waveData.levelID;
			// Also caches the level template in the static levelData, which Release clears.
			levelData = StaticDataCenter.GetBattleLevelInfoTemplate(levelID);

			if (levelData != null)
			{
				SoundTemplateVO sound = SoundTemplateVODataCenter.GetTemplateVO(levelData.soundID1, true);
				if (sound != null)
				{
					AudioMgr.OnlyLoadSoundFile(sound.soundName);
				}

				System.Random random = new System.Random();
				// Random.Next with an upper bound of Length picks any index 0..Length-1 with equal
				// chance.
				int index = random.Next(0, levelData.soundID2.Length);
				curryBgMusic = levelData.soundID2[index];

				sound = SoundTemplateVODataCenter.GetTemplateVO(curryBgMusic, true);
				if (sound != null)
				{
					AudioMgr.OnlyLoadSoundFile(sound.soundName);
				}
			}
		}
	}

	/// <summary>
	/// Does nothing without a LevelInfo. Otherwise it makes sure a PathfindingCenter exists on the
	/// level object, then sets the first-play flag, builds the towers and starts auto hero sending
	/// for the wave, in that order.
	/// </summary>
	public override void InitLevelAttData()
	{
		if (LevelInfo.GetInstance() == null)
			return;

		PathfindingCenter pathfinding = LevelInfo.GetInstance().gameObject.GetComponent<PathfindingCenter>();
		if (pathfinding == null)
		{
			LevelInfo.GetInstance().gameObject.AddComponent<PathfindingCenter>();
		}

		JudgeFirstPlay();
		CreateTowerList();
		AutoSendHeroToBattle.Init(Main.waveID);
	}

	void Awake()
	{
		// Publishes this object as the single battle manager that the static helpers use.
		instance = this;
	}
	
	void OnDestroy()
	{
		instance = null;
        // Writes out PlayerPrefs, including the flag JudgeFirstPlay may have set.
        PlayerPrefs.Save();
	}

	/// <summary>
	/// Frame counter during FIGHTING; Update uses it to run auto hero sending on every sixth frame.
	/// </summary>
	int battleCounter = 0;
	/// <summary>
	/// Time limit in seconds from the wave template; 0 or less disables the limit check in
	/// UpdateLimitTime.
	/// </summary>
	public float limitTime = 0;
	/// <summary>
	/// Seconds left until the next automatic resource grant while fighting.
	/// </summary>
	private float autoAddResTime = 0;
	/// <summary>
	/// Scaled seconds spent in FIGHTING, built from Time.deltaTime and skipped on frames where a
	/// skill screen effect pauses the battle.
	/// </summary>
	private float battleTime = 0;
	/// <summary>
	/// Holds Time.unscaledTime at battle start; WinLose turns it into the elapsed unscaled
	/// duration.
	/// </summary>
	private float battleUnscaledTime = 0;
	/// <summary>
	/// Frames left before the battle starts by itself during FORMATIONS; 0 means no auto start.
	/// </summary>
	int autoStartBattle = 0;



	/// <summary>
	/// Releases any UIPanelManagerLocal left from before so that StartLevel can open the battle
	/// panel through a fresh one.
	/// </summary>
	public override void InitUIPanel()
	{
		if(UIPanelManagerLocal.instance != null)
		{
			UIPanelManagerLocal.Release();
		}
		
	}

	/// <summary>
	/// Seconds of intro animation left; above 0 sends StartLevel into ANIMATION instead of
	/// FORMATIONS.
	/// </summary>
	float animTime = 0;
	/// <summary>
	/// Seconds left until the camera shake that plays during the intro animation.
	/// </summary>
	float animShakeCamTime = 0;

	/// <summary>
	/// True while a skill cast screen effect is showing; CanCastSkill and the FIGHTING branch of
	/// Update both stop while it is set.
	/// </summary>
	public static bool inCastSkillScreenEffect = false;
	public static bool isBattleWin = false;
	/// <summary>
	/// Set by Restart so that StartLevel and StopLevel send the restart message instead of the
	/// normal enter and leave messages.
	/// </summary>
	private bool isRestart = false;

	/// <summary>
	/// Loads the wave template and works out the enemy stat ratios, the wave spawner and the intro
	/// animation timing, then sets the state to INIT.
	/// </summary>
	public override void InitializeLevel()
	{
		base.InitializeLevel();

		waveData = StaticDataCenter.GetBattleNormalTemplate(Main.waveID);

		if (Main.battleType == BattleType.WARHIGHEST_BATTLE)
		{
			if (WarhighestDataCenter.curEnterWaveData != null)
			{
				// Writes the map id into the shared wave template object for this war-highest
				// entry.
				waveData.mapID = WarhighestDataCenter.curEnterWaveData.mapId;
			}
			Main.levelID = WarhighestDataCenter.curEnterLevelID;
		}

		enemyHpRatio = waveData.hpRatio;
		enemyAttackRatio = waveData.atkRatio;
		enemyArmorRatio = waveData.armorRatio;
		enemyMagicResistanceRatio = waveData.magicResRatio;

		newMonsterId = waveData.newMonsterID;

		InitWaveData();

		if (Main.IsInClubPveBattle())
		{
			ClubBattleTemplateVO data = ClubBattleTemplateVODataCenter.GetTemplateVO(ClubBattleDataCenter.myCastleId);

			// Ratios are scaled in ten-thousandths, multiplying before dividing. Example: hpRatio
			// 12000 with PVEFightRatio 15000 gives 12000 * 15000 / 10000 = 18000; integer division
			// drops any remainder.
			enemyHpRatio = enemyHpRatio * data.PVEFightRatio / 10000;
			enemyAttackRatio = enemyAttackRatio * data.PVEFightRatio / 10000;
			enemyArmorRatio = enemyArmorRatio * data.PVEFightRatio / 10000;
			enemyMagicResistanceRatio = enemyMagicResistanceRatio * data.PVEFightRatio / 10000;
		}

        if (Main.IsInWarHighestPveBattle())
        {
            WarhighestFightRatioTemplateVO template = WarhighestFightRatioTemplateVODataCenter.GetTemplateVO(WarhighestDataCenter.curEnterWaveData.waveIndex);
            
            if (template != null)
            {
                // Same ten-thousandths scaling, with the factor taken from the template for the
                // current wave index. No template leaves the ratios unchanged.
                enemyHpRatio = enemyHpRatio * template.fightRatio / 10000;
                enemyAttackRatio = enemyAttackRatio * template.fightRatio / 10000;
                enemyArmorRatio = enemyArmorRatio * template.fightRatio / 10000;
                enemyMagicResistanceRatio = enemyMagicResistanceRatio * template.fightRatio / 10000;
            }
        }

		waveSpawn.Init(this, waveData.monster);
		// Cached for UI and win checks; taken after waveSpawn.Init, which sets totalSpawnCount.
		totalMonsterNum = waveSpawn.totalSpawnCount;
		WaveRecord.Init(Main.levelID, Main.waveID);
		battleSceneState = EBattleState.INIT;

		// Wave CG time divided by the time unit in constant template 1. Update then counts this
		// down with Time.deltaTime, so the result works as seconds.
		animTime = waveData.cgTime / constantTemplateVODataCenter.GetTemplateVO(1).time;
		if (animTime > 0)
		{
			// Moves the camera offset far along x for the intro; Update calls ResetOffset when the
			// animation time runs out.
			CameraMoveEffect.instance.SetOffset(new Vector3(10000, 0, 0));
			animShakeCamTime = 1000 / constantTemplateVODataCenter.GetTemplateVO(1).time;
		}
	}

	/// <summary>
	/// Opens the battle panel, runs the entry guide and dialogue, starts the spawner and starts
	/// every hero's birth. When an intro animation is pending, the panel is hidden and the state is
	/// ANIMATION; AutoStartBattale shows the panel again later.
	/// </summary>
	public override void StartLevel()
	{
		battlePanel = UIPanelManagerLocal.instance.OpenPanel("Battle/UIBattlePanel") as UIBattlePanel;
		battlePanel.ShowPostPanel();
		battlePanel.RefreshHeroGrid();
		if(animTime > 0)
		{
			battlePanel.gameObject.SetActive(false);
		}

		CheckBeginnersGuide();

		curBossAI = null;
		
		// Passes false only for wave 100001 and true for every other wave.
		waveSpawn.StartLevel(Main.waveID != 100001);
		boxScore = 0;
		if(animTime > 0 ){
			battleSceneState = EBattleState.ANIMATION;
		}else{
			battleSceneState = EBattleState.FORMATIONS;
		}
		AllHeroBorn();

		if(!isRestart)
		{
			// The first entry reports entering the fight scene. After Restart the restart message
			// has already been sent, so only the flag is cleared here.
			WarCGMessage.CG_GetInto_Fight_Scene(waveData.waveID);
		}
		else
		{
			isRestart = false;
		}


		// Starts the countdown to the first automatic resource grant at the configured growth
		// interval.
		autoAddResTime = constantTemplateVODataCenter.GetTemplateVO(1).resGrowthRate;
	}

	/// <summary>
	/// Shows the level's default hidden objects. Any exception is swallowed, and the method returns
	/// true either way.
	/// </summary>
	public override bool StartLevelOver()
	{
		
		try{
			levelInfo.ShowDefaultHideObjects();
		}
		catch(Exception)
		{
			return true;
		}

		return true;
	}

	/// <summary>
	/// Puts the battle back to FORMATIONS without reloading the scene. Heroes are refunded and
	/// returned to their pool, monsters are pooled, towers, end points, interactives and the NPC
	/// are reset, and StartLevel runs again.
	/// </summary>
	public void Restart()
	{
		// The state is set before StopLevel runs, so StopLevel skips its FIGHTING branch and sends
		// no leave-fight message.
		battleSceneState = EBattleState.FORMATIONS;
		
		EffectPoolManager.StopAllEffect();

		isRestart = true;

		WarCGMessage.CG_Restart_Fight(waveData.waveID);

		StopLevel();

		waveSpawn.Reset();

		DestroyAllEnmey();

        foreach (TowerCtrl ctrl in towerCtrlList)
        {
            HeroAI oldHero = null;
            if (ctrl.myHero != null)
            {
                oldHero = ctrl.myHero;
                // ClearHero refunds the hero's cost into heroRes. InitWaveData below then
                // overwrites heroRes with the starting amount, so the refund does not carry over.
                ClearHero(ctrl);
            }
            ctrl.InitTower();
        }

		InitWaveData();
		WaveRecord.Init(Main.levelID, Main.waveID);

		HeroAI hero;
		// The loop walks backward because DestroyMonster can remove camp actors from heroList
		// during it, which would shift later indices.
		for (int i = heroList.Count - 1; i >= 0; --i)
		{
			ActorAIBase actor = heroList[i];
			actor.Clear();
			if (actor.GetType() == typeof(HeroAI))
				MoveHeroToPreload(actor);
			else
				DestroyMonster(actor);
		}

		// Heroes now waiting in preload get their actor info rebuilt so they start the next
		// attempt fresh.
		for (int i = 0; i < preloadList.Count; ++i)
		{
			ActorAIBase actor = preloadList[i];
			if (actor.GetType() == typeof(HeroAI))
			{
				hero = actor as HeroAI;
				hero.ReBuildActorinfo();
			}
		}

		CreateNpc(levelInfo.npcMark);

		foreach(EndPointAI end in endPointList)
		{
			end.Init(end.actorInfo.myId);
		}

		if(boxManager != null)
			boxManager.Release();

		if(BattleTipsMgr.instance != null)
			BattleTipsMgr.instance.HideTipObjects();

		foreach(InteractiveMark mark in levelInfo.interactiveList)
		{
			InteractiveAI ai = mark.GetComponentInChildren<InteractiveAI>() ;
			if(ai != null)
				ai.Init(mark.id);
		}

		AutoSendHeroToBattle.Init(Main.waveID);

		BubblingMgr.GetInstance().StopShowBubbling();
		LevelTowerHero.Init(true);
		StartLevel();
	}

	/// <summary>
	/// Ends battle activity: when FIGHTING it moves to END and sends the leave message unless
	/// restarting. In every case it restores normal speed, stops coroutines, disables battle
	/// operations and clears audio.
	/// </summary>
	public void StopLevel()
	{
		if(battleSceneState == EBattleState.FIGHTING)
		{
			battleSceneState = EBattleState.END;

            if (!isRestart)
			{
				WarCGMessage.CG_Leave_Fight_Scene(waveData.waveID, true);
			}
		}

        ResetCastSkillEffects();
		// Clears the boss-death slow-motion count here, since SetGameSlow(false) on the next line
		// ends the slow motion directly without going through BossDieEffect.
		isPlayBossDieEffect = 0;
		Main.SetGameSlow(false);
		Main.SetGameSpeed(1);
		StopAllCoroutines();
		
		battlePanel.battleOperation.DiaableBattleOperation();

        AudioMgr.ClearAudioMgr();
	}

	/// <summary>
	/// Sets the starting resources, the mana, the mana cap, the mana recovery timers and the time
	/// limit from the wave template. Both InitializeLevel and Restart call it, and it does nothing
	/// when waveData is null.
	/// </summary>
	public void InitWaveData()
	{
		if (waveData != null)
		{
            heroRes = (SafeInt)waveData.startRes;
			curMana = (SafeInt)StaticDataCenter.GetMana10000(waveData.startMana);
			maxMana = StaticDataCenter.GetMana10000(waveData.manaCap);

            //精英副本特殊资源处理
            if (Main.battleType == BattleType.ELITE_BATTLE)
            {
                int nMoneyDoubleValue = 0, nMoneyHalfValue = 0;

                nMoneyDoubleValue = Singleton<EliteCopyManager>.Instance.GetEliteSpecialEvent(EnumEliteCopySpecialEvent.MoneyDouble);

                nMoneyHalfValue = Singleton<EliteCopyManager>.Instance.GetEliteSpecialEvent(EnumEliteCopySpecialEvent.MoneyHalf);

                // Event values are ten-thousandths factors. With both events, GetSpecialMoneySort
                // picks the order. Example: startRes 1000, double 20000, half 5000 gives 1000 *
                // 5000 / 10000 = 500 and then 500 * 20000 / 10000 = 1000 in the first order, or
                // 2000 and then 1000 in the other; truncation can make odd amounts differ between
                // orders.
                if (nMoneyDoubleValue > 0 && nMoneyHalfValue > 0) //资源加倍与减半同时存在时，按顺序处理
                {
                    if (Singleton<EliteCopyManager>.Instance.GetSpecialMoneySort())
                    {
                        if (nMoneyHalfValue > 0)
                        {
                            heroRes = (SafeInt)(waveData.startRes * nMoneyHalfValue / 10000);
                        }
                        nMoneyHalfValue = 0;

                        if (nMoneyDoubleValue > 0)
                        {
                            heroRes = (SafeInt)(heroRes * nMoneyDoubleValue / 10000);
                        }
                        nMoneyDoubleValue = 0;
                    }
                    else
                    {
                        if (nMoneyDoubleValue > 0)
                        {
                            heroRes = (SafeInt)(waveData.startRes * nMoneyDoubleValue / 10000);
                        }
                        nMoneyDoubleValue = 0;

                        if (nMoneyHalfValue > 0)
                        {
                            heroRes = (SafeInt)(heroRes * nMoneyHalfValue / 10000);
                        }
                        nMoneyHalfValue = 0;
                    }
                }
                else
                {
                    // Only one event is set here, so it is applied to startRes alone.
                    if (nMoneyDoubleValue > 0)
                    {
                        if (nMoneyDoubleValue > 0)
                        {
                            heroRes = (SafeInt)(waveData.startRes * nMoneyDoubleValue / 10000);
                        }
                        nMoneyDoubleValue = 0;
                    }

                    if (nMoneyHalfValue > 0)
                    {
                        if (nMoneyHalfValue > 0)
                        {
                            heroRes = (SafeInt)(waveData.startRes * nMoneyHalfValue / 10000);
                        }
                        nMoneyHalfValue = 0;
                    }
                }
            }
			manaRecverTimer = 0;
			// Passing false appears to allow a null template, and UpdateManaRecover skips the fast
			// window when it is null.
			speedUpManaRecover = RestoreMpVODataCenter.GetTemplateVO(waveData.waveID, false);
			speedUpManaRecverTimer = 0;
	
			limitTime = StaticDataCenter.GetTime(waveData.time);
		}


	}
	
	/// <summary>
	/// Wave 100001 starts the fight by itself after five FORMATIONS frames, counted down in Update.
	/// Any other wave only shows the battle panel that StartLevel hid for the intro.
	/// </summary>
	public void AutoStartBattale() {
		if (Main.waveID == 100001) {
			autoStartBattle = 5;
		} else {
			battlePanel.gameObject.SetActive(true);
		}
	}
	
	public static bool isFirstPlay = false;
	
	/// <summary>
	/// Sets isFirstPlay: always true for wave 100001; true for the player's furthest wave only
	/// while the PlayerPrefs flag has not been set to 1, setting it on the way; false otherwise.
	/// </summary>
	public void JudgeFirstPlay() {
		
		if (Main.waveID == 100001) {
			isFirstPlay = true;
			return;
		}
		
		if (RoleDataCenter.roleInfoData.roleWarBean.maxWave == Main.waveID) {
			
			// A missing key reads as -1, which is not 1, so the first visit counts as first play.
			isFirstPlay = (PlayerPrefs.GetInt("IsNewNormalWavePlayed", -1) != 1);
			
			if (isFirstPlay) {
				PlayerPrefs.SetInt("IsNewNormalWavePlayed", 1);
			}
			
			return;
		}

		isFirstPlay = false;
	}

	
	/// <summary>
	/// Builds one enemy per monster id the spawner will use and returns each to the pool at once.
	/// findInPool false makes CreateEnemy build a new object instead of taking one from the pool.
	/// Later CreateEnemy(id, true) calls then reuse these objects instead of building new ones
	/// mid-battle.
	/// </summary>
	public override void PreLoadMonsters()
	{
		List<int> ids = waveSpawn.GetMonsterIDs();
		for (int i = 0, len = ids.Count; i < len; ++i)
		{
			int id = ids[i];
			MonsterAI monster = CreateEnemy(id, false) as MonsterAI;
			monster.Init(id, 0);
			DestroyMonster(monster);
		}
	}

	public override void PreLoadNewGuideHeros()
	{
	}

	/// <summary>
	/// Preloads heroes for the current battle type, but only once LevelTowerHero.Init succeeds;
	/// otherwise it returns false and preloads nothing. allowPreload is PRELOAD_HERO_COUNT minus
	/// the heroes already active or preloaded. Example: 1 active and 2 preloaded leave 4 - 1 - 2 =
	/// 1 slot.
	/// </summary>
	public override bool PreLoadInHeros(bool force)
	{
		if (LevelTowerHero.Init(force))
		{
			int allowPreload = PRELOAD_HERO_COUNT - heroList.Count - preloadList.Count;

			if (Main.IsInClubPveBattle())
			{
				List<ClubHeroHelpInfo> castleHeroList = ClubBattleDataCenter.GetCastleHeroList();

				int j = 0;
				int len = castleHeroList.Count;

				// Each source list is walked until the slots run out or the list ends. A
				// PreloadHero call that returns false (duplicate or missing template) does not use
				// up a slot.
				while (allowPreload > 0)
				{
					if (j >= len)
					{
						break;
					}

					if (PreloadHero(castleHeroList[j].rolekey, (int)castleHeroList[j].heroDetailed.heroId, castleHeroList[j].heroDetailed.key))
					{
						allowPreload--;
					}

					j++;
				}
			}
            else if (Main.IsInWarHighestPveBattle())
            {
                List<HeroAttributeBean> castleHeroList = WarhighestDataCenter.GetHerolist(WarhighestDataCenter.curEnterLevelID);

                int j = 0;
                int len = castleHeroList.Count;

                while(allowPreload > 0)
				{
					if (j >= len)
					{
						break;
					}

					if (PreloadHero(castleHeroList[j].key, (int)castleHeroList[j].heroId, castleHeroList[j].key))
					{
						allowPreload--;
					}

					j++;
				}
            }
			else if (Main.IsInTeamFightingPveBattle())
			{
				List<HeroAttributeBean> castleHeroList = TeamFightingDataCenter.GetTeamHeroList();

				int j = 0;
				int len = castleHeroList.Count;

				while (allowPreload > 0)
				{
					if (j >= len)
					{
						break;
					}

					if (PreloadHero(castleHeroList[j].key, (int)castleHeroList[j].heroId, castleHeroList[j].key))
					{
						allowPreload--;
					}

					j++;
				}
			}
			else
			{
				List<TowerHeroData> towerHeroList = LevelTowerHero.heroList;

				int i = 0;
				int len = towerHeroList.Count;

				while (allowPreload > 0)
				{
					if (i >= len)
					{
						break;
					}

					if (PreloadHero(RoleDataCenter.roleInfoData.roleInfoBean.roleKey, towerHeroList[i].heroTemp.heroID, towerHeroList[i].heroBean.key))
					{
						allowPreload--;
					}

					i++;
				}
			}

			// GM template heroes for the wave with an auto enter type above 0 are preloaded on top
			// of the slot limit. They use roleKey 0 and heroKey -1, which makes PreloadHero skip
			// its key lookup.
			List<GMTemplateVO> gmList = StaticDataCenter.GetGMTemlateVOsByWaveID(Main.waveID);

			if (gmList != null)
			{
				for (int i = 0; i < gmList.Count; i++)
				{
					if (gmList[i].heroAutoEnterBattleType > 0)
					{
						PreloadHero(0, gmList[i].itemID, -1);
					}
				}
			}

			return true;
		}

		return false;
	}

	/// <summary>
	/// Builds one inactive hero in preload. It returns false when a hero with the same heroID is
	/// already in heroList, when heroKey is not -1 and that key is already preloaded, or when no
	/// template exists.
	/// </summary>
	private bool PreloadHero(long roleKey, int heroID, long heroKey)
	{
		HeroAI hero;
		foreach (ActorAIBase a in heroList)
		{
			hero = a as HeroAI;
			if (hero != null && heroID == hero.heroTemp.heroID)
				return false;
		}
		if (heroKey != -1 && GetHeroFromPreloadByHeroKey(heroKey, false) != null)
			return false;

		HeroTemplateVO vo = StaticDataCenter.GetHeroTemplate(heroID);

		if (vo == null)
			return false;

		// active false makes CreateHero move the hero into the preload list instead of heroList.
		hero = CreateHero(vo, heroKey, false);
		hero.Init(roleKey, heroID, heroKey);
		return true;
	}

	/// <summary>
	/// Runs the entry triggers: auto hero sending for scene entry, a pending wave-open dialogue,
	/// the enter-battle dialogue and the guide's EnterInstance event.
	/// </summary>
	void CheckBeginnersGuide()
	{
		AutoSendHeroToBattle.TryAutoSendHeroToBattle(Main.waveID, EmAutoSendHeroToBattleType.EnterScene);

		if (DialogueLogic.waveOpenDlg > 0)
		{
			DialogueLogic.PlayDialog(DialogueLogic.waveOpenDlg, false);
			// Set to -1 after playing so the same opening dialogue is not played again on a later
			// StartLevel, such as after Restart.
			DialogueLogic.waveOpenDlg = -1;
		}

		TryOpenDialog(Main.waveID, EmDialogueType.enterBattleDlg, 0);

		BeginnersGuideLogic.ProcessEvent(EmGuideEvent.EnterInstance, Main.waveID);
	}

	public void AllHeroBorn()
	{
		for(int i = 0; i < heroList.Count;i++)
		{
			HeroAI hero = heroList[i] as HeroAI;
			if(hero!= null)
				hero.StartBorn();
		}
	}
	
	/// <summary>
	/// Only allowed from FORMATIONS, where it moves to PREPARING, plays the start effect and
	/// reports the fight start. From any other state it only logs an error.
	/// </summary>
	public void StartPrepare()
	{
		if(battleSceneState == EBattleState.FORMATIONS)
		{
			battleSceneState = EBattleState.PREPARING;

			if (Main.waveID == 100001)
			{
				// Wave 100001 starts the battle effect through a coroutine after 0.3 seconds;
				// StopLevel's StopAllCoroutines would cancel it.
				StartCoroutine(battlePanel.DelayStartBattleEffect(0.3f));
			}
			else
			{
				battlePanel.StartBattleEffect();
			}

			if(UIBattleDynamicPanel.instance != null)
			{
				UIBattleDynamicPanel.instance.HideSpawnCD();
			}

			ReportStartFight();
		}
		else
		{
			UnityEngine.Debug.LogError("StartPrepare() is called when battleSceneState != EBattleState.FORMATIONS");
		}
	}

	/// <summary>
	/// Returns true when no battle manager exists, so skills are not blocked outside battle; inside
	/// battle only while FIGHTING with no skill screen effect showing.
	/// </summary>
	public static bool CanCastSkill()
	{
		if (instance == null)
			return true;

		if (battleSceneState == EBattleState.FIGHTING && !inCastSkillScreenEffect)
			return true;

		return false;
	}


	/// <summary>
	/// Called by Update on the first frame in PREPARING. It moves to FIGHTING, starts the music,
	/// resets the kill and death counters, the battle time and the unscaled start time, starts the
	/// wave and wakes all actors.
	/// </summary>
	public void StartBattle()
	{
		battleSceneState = EBattleState.FIGHTING;
		AudioMgr.PlaySound(27);
		AudioMgr.PlayBackGround(curryBgMusic, true);
		enemyKilledNum = (SafeInt)0;
		enemyDiedNum = (SafeInt)0;

        // For wave 100001 the spawn count kept from before the fight is left as it is.
        if (Main.waveID != 100001)
        {
            enemySpawnedNum = 0;
        }

		battleTime = 0;
		// Stores the unscaled start time; WinLose subtracts it to get the elapsed duration.
		battleUnscaledTime = Time.unscaledTime;
		
		waveSpawn.StartWave();

		ActorStartBattle();
		TowerCtrl.ClearSelectTower();

		BubblingMgr.GetInstance().StartShowBubbling(BubbleDialogueOpenEvent.StartBattle, Main.waveID);
		TryOpenDialog(Main.waveID, EmDialogueType.startBattleDlg, -1);

		BeginnersGuideLogic.ProcessEvent(EmGuideEvent.StartBattle, Main.waveID);


		if(UIBattleDynamicPanel.instance != null && Main.waveID != 100001)
		{
			UIBattleDynamicPanel.instance.ShowEndPointSpawn(levelInfo.endMarkList);
		}
	}

	/// <summary>
	/// Starts interactives, then active monsters, then rebuilds the skill UI, then starts active
	/// heroes, end points, and enables trigger marks.
	/// </summary>
	void ActorStartBattle()
	{
		foreach(InteractiveMark mark in levelInfo.interactiveList)
		{
			InteractiveAI ai = mark.GetComponentInChildren<InteractiveAI>() ;
			if(ai != null)
				ai.StartBattle();
		}

		for(int i = 0; i < monsterList.Count;i++)
		{
			MonsterAI monster = monsterList[i] as MonsterAI;
            if (monster != null && monster.gameObject.activeInHierarchy)
            {
                monster.StartBattle();
            }
		}

        // Sorts and lays out the skill slots before the heroes start fighting.
        ResetSkillUI();

		for(int i = 0; i < heroList.Count;i++)
		{
			if(heroList[i] != null && heroList[i].gameObject.activeInHierarchy)
				heroList[i].StartBattle();
		}

		foreach(EndPointAI end in endPointList)
		{
			end.StartBattle();
		}

		foreach (TriggerMark mark in levelInfo.triggerMarkList)
		{
            mark.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Adds value to the resources, or undoes it and returns false when the total would go below 0.
	/// Example: heroRes 50 and value -80 gives -30, so it goes back to 50 and returns false. On
	/// success the tower and UI displays refresh and, while the beginner guide is unfinished, the
	/// guide gets the new total.
	/// </summary>
	public bool ChangeRes(int value)
	{
		
		heroRes = (SafeInt)(heroRes + value);
		if(heroRes<0){
			heroRes = (SafeInt)(heroRes - value);
			return false;
		}
		RefreshTowerShow();

		BattleInfo.RefreshRes();
		BattleOperation.RefreshLevelUp();

		if (!BeginnersGuideLogic.IsBeginnersGuideFinished())
		{
			BeginnersGuideLogic.ProcessEvent(EmGuideEvent.BattleResourcesChanged, (int)heroRes);
		}

		return true;
	}
	
	/// <summary>
	/// Updates whether a hero can be sent in and then every tower's display, since both depend on
	/// heroRes.
	/// </summary>
	public void RefreshTowerShow()
	{
		LevelTowerHero.CheckCanSendInHero();

		foreach(TowerCtrl ctrl in towerCtrlList)
		{
			if(ctrl != null)
			{
				ctrl.UpdateTowerShow();
			}
		}
	}

	int curryBgMusic = 0;




    /// <summary>
    /// Returns a hero actor, reusing a preloaded one by heroKey when the key is positive, otherwise
    /// by hero id, and building a new one with a collider on the "Hero" layer when none is found.
    /// active true puts it in heroList and activates it; false parks it in preload.
    /// </summary>
    public HeroAI CreateHero(HeroTemplateVO heroVO, long heroKey, bool active = true)
    {
		HeroAI ai = null;

        if (heroKey > 0)
        {
            // Only this lookup passes the active flag through; the lookup by hero id does not.
            ai = GetHeroFromPreloadByHeroKey(heroKey, active) as HeroAI;
        }
        else
        {
            ai = GetHeroFromPreload(heroVO.heroID) as HeroAI;
        }

        if (ai == null)
        {
            GameObject go = new GameObject();

            if (go.GetComponent<BoxCollider>() == null)
            {
                BoxCollider collider = go.AddComponent<BoxCollider>();
                collider.size = new Vector3(400f, 400f, 400f);
                collider.center = new Vector3(0f, 150f, 0f);
            }

            ai = go.AddComponent<HeroAI>();

            // createIndex goes up for each named actor, so each actor this manager names gets a
            // different number.
            ai.SetName(heroVO.heroID, ++createIndex);
            ai.isCampHero = true;

            go.layer = LayerMask.NameToLayer("Hero");
        }

        if (active)
        {
            heroList.Add(ai);
            ai.gameObject.SetActive(true);
        }
        else
        {
            MoveHeroToPreload(ai);
        }

        return ai;
    }

	/// <summary>
	/// Places a new hero on a tower. It returns null when the template or tower is missing or
	/// heroRes is below the template's buildRes. On success the hero is parented to the tower at
	/// local origin, initialised, and buildRes is taken from the resources.
	/// </summary>
	public HeroAI CreateHero(TowerCtrl tower, long roleKey, int heroID, long heroKey) {
        HeroTemplateVO vo = StaticDataCenter.GetHeroTemplate(heroID);

        if (vo == null)
        {
            return null;
        }

        if (tower == null)
        {
            return null;
        }

        if (heroRes < vo.buildRes)
        {
            UnityEngine.Debug.LogWarning("资源不足");
            return null;
        }
        
        HeroAI ai = CreateHero(vo, heroKey);

        if (ai != null)
        {
            tower.gameObject.layer = LayerMask.NameToLayer("Tower");
            tower.SendHero(ai, heroID);
            ai.transform.parent = tower.transform;
            ai.transform.localScale = Vector3.one;
            ai.transform.localPosition = Vector3.zero;

            ai.Init(roleKey, heroID, heroKey);
            // The earlier heroRes check means this ChangeRes call cannot fail.
            ChangeRes(-vo.buildRes);

            // The birth sound and effect only play in FORMATIONS or FIGHTING, so heroes placed in
            // other phases stay silent.
            if (IsFormationOrFighting())
            {
                if (ai.heroSkillTemp == null)
                {
                    UnityEngine.Debug.LogError(heroID);
                }
                else
                {
                    AudioMgr.PlaySound(ai.heroSkillTemp.chusheng);
                }
				PlayHeroBornEffect(vo, tower);
            }

			// CreateHero with active left true has already added the hero, so this check keeps
			// heroList from holding it twice.
			if (!heroList.Contains(ai))
				heroList.Add(ai);

            return ai;
        }

        return null;
    }

	/// <summary>
	/// Plays the template's build effect at the tower, or effect 4 when buildEffect is 0 or less.
	/// </summary>
	private void PlayHeroBornEffect(HeroTemplateVO temp, TowerCtrl tower)
	{
		if (temp == null)
			return;

		int effectID = 4;

		if (temp.buildEffect > 0)
		{
			effectID = temp.buildEffect;	
		}

		EffectController.PlayEffectRelease(effectID, tower.transform.position);
	}

    /// <summary>
    /// Takes a hero off the field: hides its skill icon, drops its skill from the skill list and
    /// moves it into preload. When the pools get too large, the oldest preloaded entry is released
    /// and destroyed.
    /// </summary>
    private void RemoveHero(HeroAI heroAI)
    {
		if (heroAI == null)
		{
			UnityEngine.Debug.LogError("RemoveHero heroAI = null");
			return;
		}

        if (UIBattleDynamicPanel.instance != null)
        {
            UIBattleDynamicPanel.instance.HideHeroSkillIcon(heroAI);
        }

        RemoveHeroSkill(heroAI.skillAI as SkillAIHero);

        MoveHeroToPreload(heroAI);

        heroList.Remove(heroAI);

        // Trimming happens when preload plus active exceeds 10 or preload alone exceeds 8.
        // Example: 9 preloaded and 1 active is 10 in total, but 9 > 8, so entry 0 is destroyed.
        if (preloadList.Count + heroList.Count <= 10 && preloadList.Count <= 8)
        {
            return;
        }

        heroAI = preloadList[0] as HeroAI;

        if (heroAI != null)
        {
            heroAI.Release();
        }

        Destroy(preloadList[0].gameObject);
        preloadList.RemoveAt(0);
        // Lets Unity free assets no longer referenced after the destroyed actor.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Creates or reuses the end point actor for one mark, parents it to the mark at local origin,
    /// and takes its guard angle from the mark's yaw. It is added to endPointList before the null
    /// check.
    /// </summary>
    public void CreateEndPoint(EndPointMark mark)
    {
		if(mark == null)
			return;

        EndPointAI ai = GetHeroFromPreload(mark.id, true) as EndPointAI;

		if(ai == null)
		{
			GameObject go = new GameObject();
            go.name = "EndPoint" + mark.id;
			go.layer = LayerMask.NameToLayer("Hero");
			
			if(go.GetComponent<BoxCollider>() == null)
			{
				BoxCollider box = go.AddComponent<BoxCollider>();
				box.size = new Vector3(100, 200, 100);
				box.center = new Vector3(0, 100, 0);
			}

			ai = go.AddComponent<EndPointAI>();
		}

		endPointList.Add(ai);

		if(ai != null)
		{
			ai.transform.parent = mark.transform;
			ai.transform.localScale = Vector3.one;
			ai.transform.localPosition = Vector3.zero;
            ai.transform.localRotation = Quaternion.identity;

			ai.gameObject.SetActive(true);
			ai.guardAngle = mark.transform.rotation.eulerAngles.y;
            ai.Init(mark.id);
		}
    }

	/// <summary>
	/// Creates the wave's NPC at its mark, reusing a pooled object when there is one. A nonzero
	/// defenseModeNPC on the wave replaces the mark id. When neither a pooled object nor a monster
	/// template exists, nothing is created and npcAI stays as it was.
	/// </summary>
	public void CreateNpc(NpcMark npcMark)
	{
		if(npcMark == null)
			return;

        if (waveData.defenseModeNPC != 0)
        {
            npcMark.id = waveData.defenseModeNPC;
        }
		
		GameObject go = RestoreGameObjectFromQueue(npcMark.id);

		if(go == null)
		{
			MonsterTemplateVO vo = MonsterTemplateVODataCenter.GetTemplateVO(npcMark.id);
			if(vo != null)
			{
				go = new GameObject();
				go.transform.parent = npcMark.transform;
				go.transform.localScale = Vector3.one;
				go.layer = LayerMask.NameToLayer("Hero");
			}
		}

		if(go == null)
			return;
		
		npcAI = go.GetComponent<NpcAI>();
		if(npcAI == null)
		{
			// A reused object may hold another actor type, which is destroyed before NpcAI is
			// added.
			ActorAIBase actor =  go.GetComponent<ActorAIBase>();
			if(actor != null)
				Destroy(actor);
				
			npcAI = go.AddComponent<NpcAI>();
		} 

		if(npcAI != null)
		{
			go.name = "NPC_" + npcMark.id;
			npcAI.isNpc = true;
			npcAI.isCampHero = true;
			
			npcAI.transform.localPosition = Vector3.zero;
			npcAI.guardAngle = npcMark.transform.rotation.eulerAngles.y;
			npcAI.InitPath(npcMark.pathID);
			npcAI.Init(npcMark.id);
			heroList.Add(npcAI);
		}
	}

	/// <summary>
	/// Creates a summon. A camp-side summoner gets a SummonAI. A summoner whose exact type is
	/// MonsterAI (subclasses do not match) gets a monster on the path closest to the birth point.
	/// Any other summoner only logs an error.
	/// </summary>
	public void CreateSummon(SkillEffectTemplateVO skillEffectTempVO, Vector3 posBirth,ActorAIBase summoner)
	{
		int attribute = skillEffectTempVO.attribute;
		if(summoner.isCampHero)
		{
			SummonAI s = CreateSummon(attribute) as SummonAI;
			s.SetName(attribute, ++createIndex);
			s.InitSummonData(skillEffectTempVO, posBirth, summoner);
			s.Init(attribute);
            s.reportMonster.monsterCount++;
		}
		else if(typeof(MonsterAI) == summoner.GetType()) 
		{
			MonsterAI monsterSummoner = summoner as MonsterAI;
			int closestPath = PathfindingCenter.GetClosestPathId(monsterSummoner.curPathDistance, posBirth);

			MonsterAI s = CreateMonster(attribute, closestPath, monsterSummoner.curPathDistance, posBirth);
			s.SetName(attribute, ++createIndex);
			s.summoner = monsterSummoner;
			// SummonShow effects put the new monster straight into the Hang state.
			if(skillEffectTempVO.type == (int)SkillEffectPoint.SummonShow)//这是一个典型的BUG修正，诡异但是还是修正
				s.ChangeState (ActorStatus.Hang);
		}
		else
		{
			UnityEngine.Debug.LogError("CreateSummon Error: hero try to create monster. Summoner=" + summoner.name);
		}
	}

    /// <summary>
    /// Spawns a monster on a path and counts it in enemySpawnedNum. Returns null without spawning
    /// when the template is missing. Each spawn can also trigger monster dialogue, auto hero
    /// sending and, for templates with a bubble group, bubble checks.
    /// </summary>
    public MonsterAI CreateMonster(int monsterId, int pathID, float pathDist, Vector3 posBirth, int birthTime = 0)
    {
        MonsterTemplateVO vo = StaticDataCenter.GetMonsterTemplate(monsterId);

        if(vo == null)
        {
            return null;
        }
	
		MonsterAI ai = (MonsterAI)CreateEnemy(monsterId, true);
		ai.InitPath(pathID, pathDist, posBirth);
		ai.Init(monsterId, birthTime);
        ai.reportMonster.monsterCount++;

		enemySpawnedNum++;

		TryOpenDialog(Main.waveID, EmDialogueType.battlingDlg, monsterId);
		AutoSendHeroToBattle.TryAutoSendHeroToBattle(Main.waveID, EmAutoSendHeroToBattleType.CreateMonster, monsterId);

		if (vo.bubbleGroupID != 0)
		{
			BubblingMgr.GetInstance().CheckTimeShowBubbling(ai);
		}

        return ai;
    }

    /// <summary>
    /// Takes the oldest pooled object for the id and activates it; null when the id has no pooled
    /// objects.
    /// </summary>
    public GameObject RestoreGameObjectFromQueue(int id)
    {
        if (monsterObjectQueue.ContainsKey(id) && monsterObjectQueue[id].Count > 0)
        {
            GameObject objTemp = monsterObjectQueue[id].Dequeue();
            objTemp.SetActive(true);
            return objTemp;
        }

        return null;
    }

    /// <summary>
    /// Adds an object to the pool for the id, creating that id's queue on first use. The object is
    /// left as it is, since callers deactivate it first.
    /// </summary>
    public void BackupGameObjectToQueue(int id, GameObject go)
    {
        if (!monsterObjectQueue.ContainsKey(id))
        {
            Queue<GameObject> queue = new Queue<GameObject>();
            monsterObjectQueue.Add(id, queue);
        }

        monsterObjectQueue[id].Enqueue(go);
    }
	
	/// <summary>
	/// Gets a camp-side SummonAI object, pooled or new under the level root, and adds it to
	/// heroList.
	/// </summary>
	public ActorAIBase CreateSummon(int monsterId)
	{
		LevelInfo levelInfo = LevelInfo.GetInstance();
		
		GameObject go = RestoreGameObjectFromQueue(monsterId);
		if(go == null)
		{
			go = new GameObject();
			go.transform.parent = levelInfo.transform;
			go.transform.localScale = Vector3.one;
			go.layer = LayerMask.NameToLayer("Hero");
		}
		
		SummonAI s = go.GetComponent<SummonAI>();
		if(s == null){
			ActorAIBase actor =  go.GetComponent<ActorAIBase>();
			if(actor != null)
				Destroy(actor);
			
			s = go.AddComponent<SummonAI>();
		}
		s.SetName(monsterId, ++createIndex);
		s.isCampHero = true;
		
		instance.heroList.Add(s);
		
		return s;
	}

    /// <summary>
    /// Scratch fields reused by CreateEnemy on every call, so they hold only the last enemy built.
    /// </summary>
    private LevelInfo tlevelInfo;
    private GameObject monsterGO;
    private MonsterAI tmonsterAI;
    private ActorAIBase actor;
	/// <summary>
	/// Gets a MonsterAI object, from the pool unless findInPool is false, or new under the level's
	/// enemy root on the "Enemy" layer. It is marked not camp-side and added to monsterList.
	/// </summary>
	public ActorAIBase CreateEnemy(int monsterId, bool findInPool = true)
    {
        tlevelInfo = LevelInfo.GetInstance();

        if (findInPool)
        {
            monsterGO = RestoreGameObjectFromQueue(monsterId);
        }
        else
        {
            monsterGO = null;
        }

        if (monsterGO == null)
		{
			monsterGO = new GameObject();
			monsterGO.transform.parent = tlevelInfo.enemyRoot;
			monsterGO.transform.localScale = Vector3.one;
			monsterGO.layer = LayerMask.NameToLayer("Enemy");
		}
		
		tmonsterAI = monsterGO.GetComponent<MonsterAI>();
		// A pooled object may carry another actor type; it is destroyed and replaced by a
		// MonsterAI.
		if(tmonsterAI == null){
            actor = monsterGO.GetComponent<ActorAIBase>();
			if(actor != null)
				Destroy(actor);
			
			tmonsterAI = monsterGO.AddComponent<MonsterAI>();
		}
		tmonsterAI.SetName(monsterId, ++createIndex);
		tmonsterAI.isCampHero = false;
		
		instance.monsterList.Add(tmonsterAI);
		
		return tmonsterAI;
	}



	/// <summary>
	/// Deactivates the actor and hands it to RemoveMonster for pooling; null is ignored.
	/// </summary>
	public static void DestroyMonster(ActorAIBase actorAI)
	{
        if (actorAI == null)
        {
            return;
        }

        actorAI.gameObject.SetActive(false);

        RemoveMonster(actorAI);
	}

	/// <summary>
	/// Takes the actor out of heroList or monsterList, depending on isCampHero, and pools it under
	/// actorInfo.myId. An actor not found in its list is not pooled, so calling this twice never
	/// queues it twice.
	/// </summary>
	public static void RemoveMonster(ActorAIBase actorAI)
	{
        int id = actorAI.actorInfo.myId;

		if(actorAI.isCampHero)
		{			
			if (!instance.heroList.Contains(actorAI))
				return;

			instance.heroList.Remove(actorAI);
        }
        else
        {
            if (!instance.monsterList.Contains(actorAI))
                return;

            instance.monsterList.Remove(actorAI);
        }

		instance.BackupGameObjectToQueue(id, actorAI.gameObject);
	}


	/// <summary>
	/// These phase helpers all return false when there is no battle manager.
	/// </summary>
	public static bool IsInitializing()
	{
		if(instance == null)
			return false;

		return (battleSceneState == EBattleState.INIT);
	}

    public static bool IsFormationOrFighting()
    {
        if (instance == null)
            return false;

        return (battleSceneState == EBattleState.FORMATIONS || battleSceneState == EBattleState.FIGHTING);
    }

	public static bool IsFormation()
	{
		if(instance == null)
			return false;
		
		return (battleSceneState == EBattleState.FORMATIONS);
	}

	public static bool IsFighting()
	{
        if (instance == null)
            return false;

		return (battleSceneState == EBattleState.FIGHTING);
	}

	public static bool IsEnd()
	{
		if(instance == null)
			return false;
		
		return (battleSceneState == EBattleState.END);
	}

	/// <summary>
	/// True in NONE, INIT, ANIMATION, FORMATIONS and PREPARING, based on the enum order.
	/// </summary>
	public static bool CanResetHeroAIAttr()
	{
		if(instance == null)
			return false;
		
		return (battleSceneState <= EBattleState.PREPARING);
	}

    public void SendHero(TowerCtrl ctrl, long roleKey, int heroID, long heroKey)
    {
        CreateHero(ctrl, roleKey, heroID, heroKey);

		WaveRecord.instance.stationedNum++;
    }

	/// <summary>
	/// Removes a tower's hero and refunds its build cost, plus the level-up cost when it has
	/// levelled. While fighting the refund is scaled by battleSellPercent / 10000: with 8000 and
	/// buildRes 100 the refund is 80; outside a fight it is the full 100.
	/// </summary>
	public void ClearHero(TowerCtrl ctrl)
	{
        if (ctrl != null && ctrl.myHero != null)
        {
            float percent = IsFighting() ? constantTemplateVODataCenter.GetTemplateVO(1).battleSellPercent / 10000f : 1f;

			if(ctrl.myHero.isLevelUp)
				ChangeRes((int)(ctrl.myHero.GetLevelUpRes(0) * percent));
			ChangeRes((int)(ctrl.myHero.heroTemp.buildRes * percent));
			RemoveHero(ctrl.myHero);
			ctrl.RemoveHero();
		}
	}

	GameObject CheckIfHasEnemy(int id)
	{
		foreach(MonsterAI ai in monsterList)
		{
			if(ai.enemyTemp.monsterID == id)
			{
				return ai.gameObject;
			}
		}
		
		return null;
	}

    public static GameObject bloodPanel;

	static Animation bloodPanelAni;
    /// <summary>
    /// Opens the blood panel the first time and keeps it and its Animation in statics, which
    /// Release clears. Each call restarts the animation from the beginning.
    /// </summary>
    public static void ShowEndPointHurtEffect()
    {
        if (bloodPanel == null || bloodPanelAni == null)
        {
            UIPanelCtrlBase temp = UIPanelManagerLocal.instance.OpenPanel("Battle/BloodPackage");
            if (temp != null)
            {
                bloodPanel = temp.gameObject;
                bloodPanelAni = bloodPanel.GetComponentInChildren<Animation>();
            }
        }
        if (bloodPanelAni != null)
        {
            if (!bloodPanel.activeInHierarchy)
                bloodPanel.SetActive(true);
            bloodPanelAni.Play(PlayMode.StopAll);
        }
    }

	/// <summary>
	/// Returns the end point nearest to pos by squared distance, which keeps the same order as true
	/// distance. The first end point is always taken, and on a tie the earlier one is kept. With no
	/// end points it returns null.
	/// </summary>
	public static EndPointAI FindClosestEndPoint(Vector3 pos)
	{
		EndPointAI toReturn = null;
		float distance = 0;

		foreach(EndPointAI endAI in instance.endPointList)
		{
			float dist2 = (endAI.transform.position - pos).sqrMagnitude;
			
			if(toReturn == null || distance > dist2)
			{
				toReturn = endAI;
				distance = dist2;
			}
		}

		return toReturn;
	}
	
	/// <summary>
	/// Counts one death and one kill, updates the kill display at the monster's position and shows
	/// a mana ball when the template grants kill mana.
	/// </summary>
	public static void EnemyKilled(MonsterAI monster, MonsterTemplateVO enemyTemp)
    {
		instance.enemyDiedNum = (SafeInt)(instance.enemyDiedNum + 1);
		instance.enemyKilledNum = (SafeInt)(instance.enemyKilledNum + 1);
		Vector3 pos = monster.myTransform.position;
		
		if(UIBattleLevelPanel.instance != null)
			UIBattleLevelPanel.instance.SetEnemykilled(pos, (int)instance.enemyKilledNum);
		
		if (enemyTemp.killMana > 0)
		{
			ShowManaBall(pos, enemyTemp.killMana);
		}
		
    }

	/// <summary>
	/// An NPC death ends the battle through WinLose(true).
	/// </summary>
	public static void NPCDead(NpcAI npcai)
    {
		instance.WinLose(true);
	}

	/// <summary>
	/// Each pass relies on DestroyMonster removing entry 0 from monsterList, which makes the loop
	/// finish.
	/// </summary>
	private void DestroyAllEnmey()
	{
		while (monsterList.Count > 0)
		{
			ActorAIBase ai = monsterList[0];
			ai.Clear();
			DestroyMonster(ai);
		}
	}

	/// <summary>
	/// Stops every remaining enemy from updating without pooling it, so the end-of-battle scene
	/// stays as it is.
	/// </summary>
	private void DeactiveAllEnmey()
	{
		foreach(ActorAIBase ai in monsterList)
		{
			ai.canUpdate = false;
		}
	}
	
	/// <summary>
	/// Called when an enemy dies. Once the spawner is done and deaths reach the spawned count, the
	/// battle ends; so does the death of the current boss when the wave has isBossToWin == 1. In
	/// BOX extreme mode either ending counts as a loss.
	/// </summary>
	public static void CheckEnemyDieWinLose(MonsterAI monster)
	{		
		if(battleSceneState == EBattleState.END)
			return;		
		
		if (instance.waveSpawn.isCompleted && instance.enemySpawnedNum <= (int)instance.enemyDiedNum)
		{
			if(instance.monsterList.Count != 0)
			{
				UnityEngine.Debug.LogError("WinLose when monsterList is not empty. Count=" + instance.monsterList.Count);	
			}

			if(Main.isXtreme == BattleXtreme.BOX)
            {
                instance.WinLose(false);
            }
            else
            {
                instance.WinLose(true);
            }
		}
		else if(curBossAI == monster)
        {
            if (waveData.isBossToWin == 1)
            {
                if(Main.isXtreme == BattleXtreme.BOX)
                {
                    instance.WinLose(false);
                }
                else
                {
                    instance.WinLose(true);
                }
            }
        }
	}
	
	/// <summary>
	/// Finishes the battle. END is set before StopLevel, so StopLevel's FIGHTING branch does not
	/// run here. Enemies are frozen; on a loss they also get WinLose(true). Every hero-side actor
	/// gets the outcome, and then the result is sent.
	/// </summary>
	public void WinLose(bool isWin)
	{
		battleSceneState = EBattleState.END;

		isBattleWin = isWin;
		
		StopLevel();
		
		DeactiveAllEnmey();

        if (isWin)
        {
        }
        else
        {
            foreach (ActorAIBase actor in monsterList)
            {
                actor.WinLose(true);
            }
        }
		
		foreach(ActorAIBase actor in heroList)
		{
			actor.WinLose(isWin);
		}

		// Turns the stored start time into elapsed unscaled seconds. Example: start 30.0 and now
		// 95.5 gives 65.5.
		battleUnscaledTime = Time.unscaledTime - battleUnscaledTime;

		SendBattleRecord();
	}

	/// <summary>
	/// Sends the battle result for the current mode. Wave 100001 uses the guide rewards path; BOX
	/// extreme mode reports the box score; other modes report what that mode measures, such as
	/// remaining heart, kills, NPC health or the daily boss.
	/// </summary>
	private void SendBattleRecord()
	{
        if (Main.waveID == 100001)
        {
            BeginnersGuideLogic.CheckFinishNewWave();
            WarGCHandler.GC_War_End(BeginnersGuideLogic.GetNewbeWaveRewards());
            return;
        }

		if (Main.isXtreme == BattleXtreme.BOX)
		{
			WaveRecord.BattleEnd(battleTime, battleUnscaledTime, boxScore, 0);
			WarGCHandler.CG_War_Report(WaveRecord.instance);
		}
		else if (waveData != null)
		{
			switch (Main.gameMode)
			{
                case EBattleGameMode.NORMAL:
                case EBattleGameMode.BOSS_HP:
                    {
                        // When skyLevelType is 1 the kill count is reported in place of the
                        // remaining heart and resources.
                        if (waveData.skyLevelType == 1)//针对无限塔特殊处理
                        {
                            WaveRecord.BattleEnd(battleTime, battleUnscaledTime, (int)enemyKilledNum, 0);
                        }
                        else
                        {
                            WaveRecord.BattleEnd(battleTime, battleUnscaledTime, (int)EndPointAI.heart, (int)heroRes);
                        }
                        if (Main.battleType == BattleType.ELITE_BATTLE)
                        {
                            Singleton<EliteCopyManager>.Instance.SendCurryFinish((int)EndPointAI.heart);
                        }
                        else
                        {
                            WarGCHandler.CG_War_Report(WaveRecord.instance);
                        }
					}
					break;
				case EBattleGameMode.NPC:
					WaveRecord.BattleEnd(battleTime, battleUnscaledTime, npcAI.actorInfo.hpPer10000, 0);
					WarGCHandler.CG_War_Report(WaveRecord.instance);
					break;
                case EBattleGameMode.DAILY_SILVER:
                case EBattleGameMode.DAILY_EXP:
                    WarDailyGCHandler.CG_WarDaily_End_Kill();
					break;
                case EBattleGameMode.DAILY_BOSS:
                    WarDailyGCHandler.CG_WarDaily_End_Boss(curBossAI);
					break;
                case EBattleGameMode.DAILY_NPC:
                    WarDailyGCHandler.CG_WarDaily_End_NPC(npcAI);
					break;
			}
		}
	}
	
	/// <summary>
	/// Levels up the selected tower's hero when the cost can be paid. It returns true when there is
	/// nothing to level, since no selected, occupied and initialised tower counts as no failure,
	/// and false only when ChangeRes refuses the cost.
	/// </summary>
	public bool HeroLevelUp()
	{
		if(TowerCtrl.selectedTower == null || TowerCtrl.selectedTower.myHero == null || !(TowerCtrl.selectedTower.myHero.isInited))
			return true;

		if(ChangeRes(-TowerCtrl.selectedTower.myHero.GetLevelUpRes(0)))
		{
			TowerCtrl.selectedTower.myHero.LevelUp();
			RefreshTowerShow();
            EffectController.PlayEffect(4, TowerCtrl.selectedTower.myHero, EffectPlayType.RELEASE);

			DynamicDataCenter.ReceiveData(EmDataType.HeroLvUpInBattle);
			return true;
		}

		return false;
	}

	public void OpenSelectTower(Vector3 curPosition, TowerCtrl tower)
	{
		battlePanel.ShowSelectTower(IsFighting());
	}
	
	public void HideSelectTower(TowerCtrl tower)
	{
		battlePanel.HideSelectTower(IsFighting());
	}

	/// <summary>
	/// Only shows the energy ball; mana itself changes through ChangeMana.
	/// </summary>
	public static void ShowManaBall(Vector3 posFrom, int mana)
	{
        if (instance == null)
        {
            return;
        }

		if(battlePanel != null)
			battlePanel.ShowEnergyBall(posFrom, mana);
	}
	
	public static int CurrentMana()
	{
        if (instance == null)
        {
            return 0;
        }

		return (int)curMana;
	}
	
	/// <summary>
	/// Adds mana and clamps it to 0..maxMana; nothing happens without a battle panel. Example: max
	/// 1000, current 950, +100 gives 1000. The slider gets the values converted by
	/// StaticDataCenter.GetMana.
	/// </summary>
	public static void ChangeMana(int mana)
	{
        if (battlePanel != null)
        {
			curMana = (SafeInt)(curMana + mana);
			if((int)curMana > maxMana)
				curMana = (SafeInt)maxMana;
			if((int)curMana < 0)
				curMana = (SafeInt)0;
			
			battlePanel.ChangeSkillSlider(StaticDataCenter.GetMana(maxMana), StaticDataCenter.GetMana((int)curMana));
		}
	}
	

	/// <summary>
	/// Orders the skill list by hero attack, highest first, and fills one UI slot per entry. This
	/// replaces the skillOrder order AddHeroSkill built. The slot after the last one gets null so a
	/// leftover skill does not stay visible. The background width grows by 130 per skill plus 310:
	/// 3 skills give 700.
	/// </summary>
	public void ResetSkillUI()
	{
		skillAIHeroList.Sort(delegate(SkillAIHero a, SkillAIHero b)
		{
			int left = (int)a.myActor.actorInfo.attack;
			int right = (int)b.myActor.actorInfo.attack;
			return -left.CompareTo(right);
		}
		);

		for(int i = 0; i < skillAIHeroList.Count; i++)
		{
            battlePanel.ChangeHeroSkillUI(i, skillAIHeroList[i]);
		}

        battlePanel.ChangeHeroSkillUI(skillAIHeroList.Count, null);

        if (skillAIHeroList.Count == 0)
        {
            battlePanel.skillsBg.gameObject.SetActive(false);
            battlePanel.energyCtrl.gameObject.SetActive(false);
        }
        else
        {
            battlePanel.skillsBg.gameObject.SetActive(true);
            battlePanel.energyCtrl.gameObject.SetActive(true);
            battlePanel.skillsBg.width = 130 * skillAIHeroList.Count + 310;
        }
	}

    /// <summary>
    /// Removing a skill only rebuilds the UI while fighting; ActorStartBattle rebuilds it when the
    /// fight begins.
    /// </summary>
    public void RemoveHeroSkill(SkillAIHero skillAIHero)
    {
        skillAIHeroList.Remove(skillAIHero);

        if (IsFighting())
        {
            ResetSkillUI();
        }
    }
	
	/// <summary>
	/// Inserts a hero skill so the list runs from high to low skillOrder, with new equal-order
	/// entries after existing ones. A skill already in the list, or one from an actor already
	/// listed before the insert point, is ignored.
	/// </summary>
	public void AddHeroSkill(SkillAIHero skillAIHero)
	{
		if(skillAIHeroList.Contains(skillAIHero))
			return;

		for(int i = 0; i < skillAIHeroList.Count; i++)
		{
			if(skillAIHero.myActor == skillAIHeroList[i].myActor)
			{
				return;
			}
			
			if (skillAIHero.skillOrder > skillAIHeroList[i].skillOrder)
			{
				skillAIHeroList.Insert(i, skillAIHero);
				if (IsFighting())
				{
					ResetSkillUI();
                }
                return;
			}  
		}

        skillAIHeroList.Add(skillAIHero);
        
        if (IsFighting())
        {
            ResetSkillUI();
        }
	}

    /// <summary>
    /// Only during FIGHTING, moves the transform and its children to the "CastSkillPlayer" layer
    /// and remembers it for the reset.
    /// </summary>
    public void SetCastSkillEffects(Transform trans)
    {
        if (battleSceneState != EBattleState.FIGHTING)
        {
            return;
        }
        MUtils.SetAllChildLayer(trans, LayerMask.NameToLayer("CastSkillPlayer"));
        castSkillEffectList.Add(trans);
    }

    /// <summary>
    /// Puts remembered transforms back on "Effect" if they carry EffectData, otherwise on "Hero",
    /// then forgets them all.
    /// </summary>
    public void ResetCastSkillEffects()
    {
        foreach (Transform trans in castSkillEffectList)
        {
            if (trans.GetComponent<EffectData>() != null)        // is effect
            {
                MUtils.SetAllChildLayer(trans, LayerMask.NameToLayer("Effect"));
            }
            else
            {
                MUtils.SetAllChildLayer(trans, LayerMask.NameToLayer("Hero"));
            }
        }
        castSkillEffectList.Clear();
    }

	/// <summary>
	/// Starts or ends a skill's screen effect: toggles the black cover, flags the effect and pauses
	/// or resumes the animation and updates of every initialised actor except the caster.
	/// </summary>
	public void CastSkillScreenEffects(ActorAIBase myActor, bool show)
	{
		battlePanel.ShowBlackCover(show, 0);
		
		if(show)
			inCastSkillScreenEffect = true;
		else
			inCastSkillScreenEffect = false;
		
		if(show)
		{
            SetCastSkillEffects(myActor.transform);
		}
		else
		{
            ResetCastSkillEffects();
		}

		foreach(ActorAIBase actor in heroList)
        {
            if(actor.Equals(myActor))
                continue;
            
            if(actor.isInited)
            {
                if(show)
                {
                	actor.actorAnim.PauseAnimation();
                    actor.canUpdate = false;
                }
                else
                {
                    actor.actorAnim.ResumeAnimation();
                    actor.canUpdate = true;
                }
            }
        }
        
        foreach(ActorAIBase monster in monsterList)
        {
            if(!monster.isInited)
                continue;
            
            if(show)
            {
                monster.actorAnim.PauseAnimation();
                monster.canUpdate = false;
            }
            else
            {
                monster.actorAnim.ResumeAnimation();
                monster.canUpdate = true;
            }
        }
	}
	
	/// <summary>
	/// When the current boss is missing or dead, takes the first living boss in monsterList, shows
	/// its info and returns true; with none left it hides the boss info. It returns false whenever
	/// no new boss was shown.
	/// </summary>
	public static bool ShowBossInfo(bool isBorn)
	{
		if(curBossAI == null || !curBossAI.IsAlive(SkillTriggerConditions.Always))
		{
			foreach(MonsterAI ai in instance.monsterList.OfType<MonsterAI>())
			{
				if (ai.isBoss && ai.IsAlive(SkillTriggerConditions.Always))
				{
					curBossAI = ai;
					battlePanel.levelPanel.InitBossInfo(curBossAI.enemyTemp.hp, curBossAI.enemyTemp.blood, curBossAI.enemyTemp.nameID, curBossAI.enemyTemp.pictureID, isBorn);
					return true;
				}
			}
			
			battlePanel.levelPanel.HideBossInfo();
		}
		
		return false;
	}
	
	/// <summary>
	/// Handles a boss death. If another living boss takes over the display, nothing else happens.
	/// Otherwise, while fighting and with isBossToWin == 1, spawning stops and every living monster
	/// has its HP set to 0 and is put into Die.
	/// </summary>
	public static void BossDie(MonsterAI bossAI)
	{
		if(curBossAI == null)
			curBossAI = bossAI;
		
		if(curBossAI == bossAI)
		{
			if(ShowBossInfo(false))
			{
				return;
			}
			if(battleSceneState == EBattleState.FIGHTING)
			{
				if (waveData.isBossToWin == 1)
				{
                    instance.waveSpawn.StopWave();

					foreach(MonsterAI monster in instance.monsterList.OfType<MonsterAI>())
					{
                        if (monster.IsAlive(SkillTriggerConditions.Always))
                        {
                            monster.actorInfo.curHp = (SafeLong)0;
                            monster.ChangeState(ActorStatus.Die);
                        }
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Tracks overlapping boss-death effects. Example: two activations take the counter to 1, which
	/// slows the game, then to 2, which changes nothing. One deactivation brings it to 1, which
	/// sets slow again, and the next to 0, which restores speed. Calls outside FIGHTING are
	/// ignored.
	/// </summary>
	public static void BossDieEffect(bool active)
	{
        if (battleSceneState != EBattleState.FIGHTING)
        {
            return;
        }

		if(active)
		{
            if (isPlayBossDieEffect < 0)
            {
                isPlayBossDieEffect = 0;
            }

			isPlayBossDieEffect++;
		}
        else
        {
            if (isPlayBossDieEffect > 0)
            {
                isPlayBossDieEffect--;
            }
        }

        if (isPlayBossDieEffect == 1 || isPlayBossDieEffect == 0) //把只能是1的条件，改为小于等于1 毕竟任何情况下-1到0都应该恢复速度
        {
            Main.SetGameSlow(isPlayBossDieEffect > 0, BOSS_DIE_SLOW_SCALE);
        }
	}
	
	/// <summary>
	/// Drives the battle state machine each frame: the intro animation, the FORMATIONS path line
	/// and auto start, PREPARING to FIGHTING, and the FIGHTING timers and checks.
	/// </summary>
	void Update()
	{
		if(battleSceneState == EBattleState.ANIMATION)
		{
			UIScreenBackgroundDrag.instance.Enable(false);
			if(animTime>0){
				animTime-=Time.deltaTime;
				// On the frame the time reaches 0 a fade starts: the first callback resets the
				// camera offset, the second opens the animation-end dialogue, moves to FORMATIONS,
				// re-enables dragging and runs AutoStartBattale.
				if(animTime<=0)
					AutoFade.DoTrick(delegate{
					CameraMoveEffect.instance.ResetOffset();
				}, 
				delegate{
					TryOpenDialog(Main.waveID, EmDialogueType.animEndDlg, 0);
					battleSceneState = EBattleState.FORMATIONS;
					UIScreenBackgroundDrag.instance.Enable(true);
					AutoStartBattale();
				}
				, 0.5f, 0.1f, Color.white);
			}
			if(animShakeCamTime>0){
				animShakeCamTime-=Time.deltaTime;
				// The camera shakes once, when the shake timer first drops below 0.
				if(animShakeCamTime<0){
					CameraMoveEffect.ShakeCamera(1, 5, 20000, 40);
					animShakeCamTime = 0;
				}
			}
		}
		else if(battleSceneState == EBattleState.FORMATIONS)
		{
			PathfindingCenter.UpdateShowPathLine();
			if(autoStartBattle > 0)
			{
				autoStartBattle--;
				if(autoStartBattle == 0)
				{
					battlePanel.StartFight();
				}
			}
		}
		else if(battleSceneState == EBattleState.PREPARING)
		{
			// PREPARING lasts exactly one frame before StartBattle switches to FIGHTING.
			StartBattle();
		}
		else if(battleSceneState == EBattleState.FIGHTING) {
			
			// While a skill screen effect shows, all battle timers and spawning are frozen.
			if(inCastSkillScreenEffect)
				return;
			
			if (autoAddResTime <= 0)
			{
				ChangeRes(constantTemplateVODataCenter.GetTemplateVO(1).resGrowth);
				autoAddResTime = constantTemplateVODataCenter.GetTemplateVO(1).resGrowthRate;
			}
			else
			{
				autoAddResTime -= Time.deltaTime;
			}

			battleCounter++;
			battleTime += Time.deltaTime;

			waveSpawn.UpdateWave(Time.deltaTime, true);
			
			if(boxManager != null)
				boxManager.UpdateBoxGeneration(battleTime); 

			// Auto hero sending runs on every sixth fighting frame.
			if(battleCounter % 6 == 0)
            {
				UpdateAutoSendHero();
			}

			UpdateLimitTime();

			UpdateManaRecover();
			
			// In BOSS_HP mode, defenseModeNPC works as an HP threshold in ten-thousandths.
			// Example: 3000 wins once the boss drops below 30% HP.
			if(Main.gameMode == EBattleGameMode.BOSS_HP && curBossAI != null && curBossAI.actorInfo.hpPer10000 < waveData.defenseModeNPC)
			{
				WinLose(true);
			}
        }
	}

	private void UpdateAutoSendHero()
	{
		// int.MinValue means no distance check point is set.
		if(AutoSendHeroToBattle.enemyEndDistCheckPoint != int.MinValue 
		&& IsMonsterCloseToEnd(AutoSendHeroToBattle.enemyEndDistCheckPoint))
		{
			AutoSendHeroToBattle.TryAutoSendHeroToBattle(Main.waveID, EmAutoSendHeroToBattleType.EnemyCloseToEn);
		}
		AutoSendHeroToBattle.TryAutoSendHeroToBattleByTime(EmAutoSendHeroToBattleType.TimeCountdown, (int)(battleTime * 1000f));
	}

	/// <summary>
	/// Once battleTime reaches the limit, daily silver, exp and boss modes end as a win and every
	/// other mode as a loss. The countdown display still updates on that frame.
	/// </summary>
	private void UpdateLimitTime()
	{
		if(limitTime > 0)
		{
			if(limitTime <= battleTime)
			{
                if (Main.gameMode == EBattleGameMode.DAILY_SILVER || Main.gameMode == EBattleGameMode.DAILY_EXP || Main.gameMode == EBattleGameMode.DAILY_BOSS)
                {
                    WinLose(true);
                }
                else
                {
                    WinLose(false);
                }
			}
			battlePanel.ShowCountDownTime(battleTime, limitTime);
		}
	}

	/// <summary>
	/// Grants mana on timers measured in milliseconds. Inside the fast window it uses the fast
	/// timer; otherwise the normal timer, but only when the wave grants more than 0 per tick.
	/// Example: triggerTime 10000 and lastTime 5000 give a window from just after 10 s up to 15 s
	/// of battle time.
	/// </summary>
	private void UpdateManaRecover()
	{
        bool isSpeedUpOpen = false;

        if (speedUpManaRecover != null)
        {
            float battleTimeMs = battleTime*1000f;
            if (speedUpManaRecover.triggerTime < battleTimeMs && battleTimeMs - speedUpManaRecover.triggerTime <= speedUpManaRecover.lastTime)
            {
                isSpeedUpOpen = true;
                speedUpManaRecverTimer += Time.deltaTime;
                // The timer resets to 0 on each tick, so leftover time past the interval is
                // dropped.
                if (speedUpManaRecverTimer*1000f >= speedUpManaRecover.highRestMpInterval)
                {
                    ChangeMana(speedUpManaRecover.highRestMpNum);
                    speedUpManaRecverTimer = 0;
                }
            }
        }

        if (!isSpeedUpOpen)
        {
            if (waveData != null)
            {
                if (waveData.norRestMpNum > 0)
                {
                    manaRecverTimer += Time.deltaTime;
                    if ( manaRecverTimer*1000f >= waveData.norRestMpInterval)
                    {
                        ChangeMana(waveData.norRestMpNum);
                        manaRecverTimer = 0;
                    }
                }
            }
        }
	}
	
	/// <summary>
	/// During FORMATIONS a click starts the fight instead of spawning. Otherwise the next enemies
	/// spawn at once and the player gets count * nextWaveReward / 1000 resources. Example: 5
	/// enemies with reward 300 give 1 after integer division.
	/// </summary>
	public void SpawnEnemyClicked(Vector3 clickPos)
	{
        if (IsFormation())
        {
            UIBattlePanel.instance.onFightBtnClick();
            return;
        }

		int count = waveSpawn.SpawnNow();

		int toAdd = (count * StaticDataCenter.GetConstVO().nextWaveReward) / 1000;
		ChangeRes(toAdd);
		RefreshTowerShow();
		
		if(BattleTipsMgr.instance != null)
		{
            BattleTipsMgr.instance.ShowResource(clickPos, toAdd);
		}
	}
	
	/// <summary>
	/// Moves an actor between sides. An actor in monsterList goes to heroList when it is a
	/// MonsterAI and change is true, or when it is not a MonsterAI and change is false. An actor in
	/// heroList moves the other way under the matching rule. Moving clears its target, hides its HP
	/// bar and, if it is alive, sets AssaultBack.
	/// </summary>
	public static void ChangeTeam(ActorAIBase actor, bool change)
	{
        MonsterAI monster = actor as MonsterAI;
        bool isMonster = monster != null;
		
		if(instance.monsterList.Contains(actor))
		{
            if (isMonster && change || !isMonster && !change)
			{
				instance.monsterList.Remove(actor);
				HpSliderMgr.instance.HideBattleHpSlider(actor.gameObject);
				
				actor.isCampHero = true;
				actor.RemoveAttackTarget();
                if (actor.IsAlive(SkillTriggerConditions.Always))
                {
                    actor.ChangeState(ActorStatus.AssaultBack);
                }
                actor.UpdateHpSlider();
				instance.heroList.Add(actor);
			}
			
		}
		else if(instance.heroList.Contains(actor))
		{
			if(monster == null && change || monster != null && !change)
			{
				instance.heroList.Remove(actor);
				HpSliderMgr.instance.HideBattleHpSlider(actor.gameObject);
				
				actor.isCampHero = false;
				actor.RemoveAttackTarget();
                if (actor.IsAlive(SkillTriggerConditions.Always))
                {
                    actor.ChangeState(ActorStatus.AssaultBack);
                }
                actor.UpdateHpSlider();
				instance.monsterList.Add(actor);
			}
		}
	}
    
    public static List<ActorAIBase> GetMonsterList()
    {
        return instance.monsterList;
    }

	public static List<ActorAIBase> GetHeroList()
	{
		return instance.heroList;
	}
	
	/// <summary>
	/// True when any MonsterAI has less than dist path distance left.
	/// </summary>
	public static bool IsMonsterCloseToEnd(int dist)
	{
		foreach(MonsterAI monster in instance.monsterList.OfType<MonsterAI>())
		{
			if(monster != null && monster.RemainPathDistance() < dist)
				return true;
		}
		return false;
	}

	public int boxScore = 0;
    
	/// <summary>
	/// Adds a box's value to the score, clamped to 0..npcLv; reaching npcLv ends the battle as a
	/// win. Example: npcLv 10, score 8, box value 3 gives 10 and a win.
	/// </summary>
	public void ObtainBox(BoxAI box)
	{
		boxScore += box.boxTemp.value;
		if(boxScore < 0)
			boxScore = 0;
		else if(boxScore >= waveData.npcLv)
		{
			boxScore = waveData.npcLv;
			WinLose(true);
		}
			
		if(UIBattleLevelPanel.instance != null)
			UIBattleLevelPanel.instance.ShowBoxScoreBall(box.transform.position, boxScore);		
	}


	/// <summary>
	/// Parses the wave's dialogue template once per wave id. The warning text holds entries of the
	/// form "monsterId,dialogueId" separated by "|", read digit by digit into a flat array of
	/// pairs. Example: "101,5|202,7" becomes [101, 5, 202, 7]; an entry without a comma gets
	/// dialogue id -1.
	/// </summary>
	void CacheDialogueData(int waveID)
	{
		if(cachedWaveID == waveID)
			return;

		cachedWaveID = waveID;

		waveDialogueTmpl = WaveDialogueTemplateVODataCenter.GetTemplateVO(waveID, false);

		if(waveDialogueTmpl == null)
			return;

		if(!string.IsNullOrEmpty(waveDialogueTmpl.waring))
		{
			string[] dialogs = waveDialogueTmpl.waring.Split('|');
			int counter = 0;

			monsterDialogArray = new int[dialogs.Length * 2];

			foreach(string d in dialogs)
			{
				int monsterID = 0;
				int dlgID = -1;
				foreach(char c in d)
				{
					if(c == ',' && dlgID < 0)
						dlgID = 0;
					else if(dlgID < 0)
						monsterID = monsterID * 10 + c - '0';
					else
						dlgID = dlgID * 10 + c - '0';
				}

				monsterDialogArray[counter] = monsterID;
				monsterDialogArray[counter + 1] = dlgID;
				counter += 2;
			}
		}
		else
		{
			monsterDialogArray = null;
		}
	}

	//打开对话
	public bool TryOpenDialog(int waveID, EmDialogueType dialogType, int monsterID)
	{
		CacheDialogueData(waveID);

		if(waveDialogueTmpl == null)
			return false;

		int dlgID = 0;
		if(dialogType == EmDialogueType.startBattleDlg)
		{
			dlgID = waveDialogueTmpl.warBegan;
		}
		else if(dialogType == EmDialogueType.battleWinDlg)
		{
			dlgID = waveDialogueTmpl.warEnd;
		}
		else if(dialogType == EmDialogueType.enterBattleDlg)
		{
			dlgID = waveDialogueTmpl.enterWar;
		}
		else if(dialogType == EmDialogueType.battlingDlg && monsterDialogArray != null)
		{
			// Pairs are scanned in order and the first matching monster id wins.
			for(int i = 0; i < monsterDialogArray.Length; i += 2)
			{
				if(monsterDialogArray[i] == monsterID)
				{
					dlgID = monsterDialogArray[i + 1];
					break;
				}
			}
		}
		else if(dialogType == EmDialogueType.animEndDlg)
		{
			dlgID = waveDialogueTmpl.animEnd;
		}

		if(DialogueLogic.PlayDialog(dlgID, true, OnDialoguePlayEnd))
		{
			this.dlgType = dialogType;
			return true;
		}

		return false;
	}

	/// <summary>
	/// Only after a battle-win dialogue does it clear the panels and open the settlement panel.
	/// </summary>
	public void OnDialoguePlayEnd()
	{
		if(dlgType == EmDialogueType.battleWinDlg)
		{
			UIPanelManagerLocal.instance.ClearPanel(false);
			UIPanelManagerLocal.instance.OpenPanel("Battle/FbJieSuanUIpanel", BattleFieldDataCenter.battleJieSuanMsg);
		}
	}

	/// <summary>
	/// Wave id the dialogue cache was built for.
	/// </summary>
	int cachedWaveID = 0;                      //对话
	WaveDialogueTemplateVO waveDialogueTmpl;
	int[] monsterDialogArray = null;
	EmDialogueType dlgType = EmDialogueType.NONE;

	/// <summary>
	/// half true keeps hero and end point objects by moving them into preload and releases the rest
	/// without destroying objects. half false also drops the asset reference counts this manager
	/// took and destroys the objects. In both cases the statics are cleared and the state goes back
	/// to NONE.
	/// </summary>
	public override void Release(bool half = false)
	{
		base.Release(half);

		skillAIHeroList.Clear();
		battlePanel = null;
		waveData = null;
		levelData = null;
		bloodPanel = null;
		bloodPanelAni = null;

		battleSceneState = EBattleState.NONE;

		dlgType = EmDialogueType.NONE;

		LevelTowerHero.Release();

		UnloadPreloadHeroRes();

		if (half)
		{
			// After RemoveAt the index is stepped back so the entry that moved into slot i is not
			// skipped.
			for (int i = 0; i < heroList.Count; ++i)
			{
				HeroAI hero = heroList[i] as HeroAI;
				if (hero != null)
				{
					MoveHeroToPreload(hero);
					heroList.RemoveAt(i);
					i--;
				}
			}

			foreach (EndPointAI end in endPointList)
			{
				MoveHeroToPreload(end);
			}
			endPointList.Clear();

			UnloadHeroNpcAssets();
			UnloadEndPointAsset();
			UnloadMonstersAssets();
			EffectPoolManager.DestroyAllEffect(false);
		}
		else
		{
			foreach (string res in endPointResouces)
				AssetBundleLoader.RemoveAssetRefCount(res);

			foreach (string res in commonEffectRes)
				AssetBundleLoader.RemoveAssetRefCount(res);

			UnloadHeroNpcAssets(true);
			UnloadEndPointAsset(true);
			UnloadMonstersAssets(true);
			EffectPoolManager.DestroyAllEffect(true);
		}
	}

	/// <summary>
	/// Releases every hero-side actor, empties heroList, hides the trigger marks and forgets the
	/// NPC.
	/// </summary>
	private void UnloadHeroNpcAssets(bool destroyObj = false)
	{
		foreach (ActorAIBase a in heroList)
		{
			a.Release(destroyObj);
		}
		heroList.Clear();

		if(levelInfo != null)
		{
			foreach(TriggerMark t in levelInfo.triggerMarkList)
			{
				t.gameObject.SetActive(false);
			}
		}

		npcAI = null;
	}

	private void UnloadEndPointAsset(bool destroyObj = false)
	{
		foreach (EndPointAI end in endPointList)
		{
			end.Release(destroyObj);
		}
		endPointList.Clear();
	}

	/// <summary>
	/// Releases every pooled actor and every active enemy, then empties both the pool and
	/// monsterList.
	/// </summary>
	private void UnloadMonstersAssets(bool destroyObj = false)
	{
		foreach (Queue<GameObject> queue in monsterObjectQueue.Values)
		{
			if (queue == null)
				continue;

			while (queue.Count > 0)
			{
				GameObject go = queue.Dequeue();
				ActorAIBase actor = go.GetComponent<ActorAIBase>();
				if (actor != null)
				{
					actor.Release(destroyObj);
				}
			}
		}
		monsterObjectQueue.Clear();

		
		foreach (ActorAIBase actor in monsterList)
		{
			actor.Release(destroyObj);
		}
		monsterList.Clear();
	}

	private int createIndex = 0;

	public bool IsInFighting()
	{
		return (battleSceneState == EBattleState.FIGHTING);
	}

	/// <summary>
	/// Linear search; returns the first matching tower or null.
	/// </summary>
	public static TowerCtrl GetTowerByTowerId(int towerId)
    {
        foreach (TowerCtrl tower in towerCtrlList)
        {
            if (tower.towerID == towerId)
            {
                return tower;
            }
        }

        return null;
    }
    public static TowerCtrl GetTowerByHeroKey(long heroKey)
    {
        foreach (TowerCtrl tower in towerCtrlList)
        {
            if (tower.myHero != null && tower.myHero.heroKey == heroKey)
            {
                return tower;
            }
        }

        return null;
    }

    /// <summary>
    /// 上报出战信息
    /// </summary>
    private void ReportStartFight()
    {
        int heroCount = 0;
        List<int> towerIds = new List<int>();
        foreach (TowerCtrl ctrl in towerCtrlList)
        {
            if (ctrl != null && ctrl.myHero != null)
            {
                ++heroCount;
                towerIds.Add(ctrl.towerID);
            }
        }

        WarCGMessage.CG_Start_Fight(waveData.waveID, heroCount, towerIds);
    }
}
