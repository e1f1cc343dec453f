/*
 * Plays back precomputed battles between a left and a right team. The battle, round and buff
 * records come from PvpDataCenter and are acted out by PvpActorAI heroes, optional PvpPetAI pets,
 * helper heroes and two cameras. InitializeLevel caches positions, PreLoadInHeros is called until
 * it returns true, and StartLevel resets the indices and buff tables, opens the panel and runs
 * InitBattle. The chain StartScreenOver, AllHeroBorn, HeroBornOver, AllPetBorn and PetBornOver
 * moves state to in-battle, then StartFight, NextRound and StartRound walk roundInfoList.
 * StopRound, NextBattle and AllBattleOver finish the battle, and Update opens the result panel
 * once asset loading is over.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelManagerPVP : LevelManagerBase
{
    /// <summary>
    /// Values of state. StartLevel sets START_SCREEN, StartScreenOver sets IN_BORN, PetBornOver
    /// sets IN_BATTLE and AllBattleOver sets BATTLE_OVER. Each of those setters skips when state
    /// already has its value, so repeated calls do nothing.
    /// </summary>
    public const int STATE_START_SCREEN = 1;
    public const int STATE_IN_BORN = 2;
    public const int STATE_IN_BATTLE = 3;
    public const int STATE_BATTLE_OVER = 4;
    public const int STATE_TO_QUIT = 5;

    public const float MaxMpNum = 40f;

    /// <summary>
    /// Bit flags tested with &amp; against PVPRoundInfo.attackType, so several can be set at once.
    /// IS_DEFEND_ROUND means the right side acts this round, and IS_INIT_ROUND marks the opening
    /// round that sets MP and initial buffs. For example, attackType 0xC0 is an opening round
    /// played by the right side.
    /// </summary>
    public const int IS_SKILL = 0x01;
    public const int IS_CRIT = 0x02;
    public const int IS_DODGE = 0x04;
    public const int IS_BLOCK = 0x08;
    public const int IS_BUFF = 0x10;
    public const int IS_BUFF_DAMAGE = 0x20;
    public const int IS_DEFEND_ROUND = 0x40;
    public const int IS_INIT_ROUND = 0x80;

    /// <summary>
    /// Compared with pvpBattleInfo.win. StopRound passes win == BATTLE_WIN to the left actor and
    /// win == BATTLE_LOSE to the right actor, so on a draw both WinLose calls get false.
    /// </summary>
    public const int BATTLE_WIN = 0;
    public const int BATTLE_LOSE = 1;
    public const int BATTLE_DRAW = 2;

    /// <summary>
    /// Time scale handed to Main.SetGameSlow while a skill's screen effect is shown, and again when
    /// it is turned off.
    /// </summary>
    public const float CAST_SKILL_TIME_SCALE = 0.1f;

    //Battle
    PvpPetAI leftPet = null;
    PvpPetAI rightPet = null;
    /// <summary>
    /// Current battle record, entry battleIndex of PvpDataCenter.pvpBattleList. It is null when
    /// that list is empty, and StopRound and NextBattle read it without a null check.
    /// </summary>
    private PVPBattleInfo pvpBattleInfo;
    /// <summary>
    /// Set by InitBattle to pvpBattleInfo.roundInfoList. roundIndex points into it, and each method
    /// here reads it only after checking roundIndex against Count.
    /// </summary>
    private List<PVPRoundInfo> roundInfoList;
    /// <summary>
    /// Index of the hero now fighting on each side. It indexes both heroBeanList and the actor
    /// list, and NextBattle raises it by one each time the side's hero changes.
    /// </summary>
    int leftCurIndex = 0;
    int rightCurIndex = 0;
    int battleIndex = 0;
    private int roundIndex = 0;

    [HideInInspector]
    public static PvpPanel pvpPanel;
    [HideInInspector]
    public static PvpPanelStart pvpPanelStart;
    [HideInInspector]
    public static bool pvpPanelInit = false;

    /// <summary>
    /// Buff ids per zero-based hero index for each side. StartLevel creates a key for every hero,
    /// and the add and remove paths ignore indices that have no key. Add does not check for
    /// duplicates and List.Remove drops only the first match.
    /// </summary>
    Dictionary<int, List<int>> myBuffList = new Dictionary<int, List<int>>();
    Dictionary<int, List<int>> enemyBuffList = new Dictionary<int, List<int>>();
    /// <summary>
    /// True while the latest round was a defend round, meaning the right side acted.
    /// IsLastSkillRound compares it with the next round.
    /// </summary>
    private bool isEnemyTurn;
    /// <summary>
    /// Every loaded left actor in load order, so position i matches heroBeanList[i]. Actors at
    /// index pvpBattleHeroSize or above are initialised as second team.
    /// </summary>
    private List<PvpActorAI> leftActorList = new List<PvpActorAI>();
    /// <summary>
    /// leftActorAI is the current fighter. leftHelpActorAI is the helper for the current round, and
    /// HelpActorBack clears it at the start of every round.
    /// </summary>
    private PvpActorAI leftActorAI;
    private PvpActorAI leftHelpActorAI;
    private List<PvpActorAI> rightActorList = new List<PvpActorAI>();
    private PvpActorAI rightActorAI;
    private PvpActorAI rightHelpActorAI;

    /// <summary>
    /// Tracks whether the skill screen effect is on. CastSkillScreenEffects uses it to skip repeat
    /// calls, and Update turns the effect off before showing results.
    /// </summary>
    public static bool inCastSkillScreenEffect;

    /// <summary>
    /// GetTwoCamera assigns the camera named PlayTwoCamera to myCamera and PlayOneCamera to
    /// enemyCamera.
    /// </summary>
    Camera myCamera;
    Camera enemyCamera;
    /// <summary>
    /// Layers that both cameras rendered at setup, computed once in GetTwoCamera.
    /// CastSkillScreenEffects moves these effect layers onto whichever camera is in front.
    /// </summary>
    int layerMaskEffects;

    public int state;
    bool preSkipBattle = false;   // 跳过战斗（等待特效加载结束后真正跳过战斗）

    /// <summary>
    /// Hero slot loaded next by PreLoadInHeros. InitializeLevel resets it to 0.
    /// </summary>
    int loadHeroIndex;

    /// <summary>
    /// Seconds left before the next talk popup. Update counts it down only while the matching Cd
    /// flag is true. The chance fields are compared with a roll in the range 0 to 9999.
    /// </summary>
    float hitPlannnerAttackCdTime = 0;
    int hitPlannnerAttackChance = 0;
    bool hitPlannnertakeDamageCd = false;

    float hitPlannnerDodgeCdTime = 0;
    int hitPlannnerDodgeChance = 0;
    bool hitPlannnerdodgeCd = false;

    public const int DEFAULT_HORIZON = 0;

    public static LevelManagerPVP instance;
    /// <summary>
    /// Taken from tower marks in InitializeLevel. Positive mark ids belong to the left side and
    /// negative ids to the right: ±1 is the fight spot, ±50 is the short-range help spot and ±51 is
    /// the long-range help spot.
    /// </summary>
    private Vector3 leftFightPos;
    private Vector3 rightFightPos;

    private Vector3 leftHelpFight_shortRangePosition;
    private Vector3 leftHelpFight_longRangePosition;

    private Vector3 rightHelpFight_shortRangePosition;
    private Vector3 rightHelpFight_longRangePosition;
    /// <summary>
    /// Pets stand on mark 20 on the left and mark -20 on the right.
    /// </summary>
    public const int PET_TOWER_MARK_ID = 20;

    void Awake()
    {
        // Static access point for other code. It is valid only between Awake and OnDestroy.
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public override void InitUIPanel()
    {
        // Releases the local panel manager only when one exists.
        if (UIPanelManagerLocal.instance != null)
        {
            UIPanelManagerLocal.Release();
        }
    }
    public override void InitializeLevel()
    {
        base.InitializeLevel();

        // Must run before ChangeCamera or CastSkillScreenEffects, because both dereference the two
        // cameras without null checks.
        GetTwoCamera();
        pvpPanelInit = true;
        loadHeroIndex = 0;
        // GetTowerMark results are dereferenced directly, so the level must contain marks 1, -1,
        // 50, 51, -50 and -51.
        leftFightPos   = levelInfo.GetTowerMark(1).transform.position;
        rightFightPos  = levelInfo.GetTowerMark(-1).transform.position;

        leftHelpFight_shortRangePosition = levelInfo.GetTowerMark(50).transform.position;
        leftHelpFight_longRangePosition = levelInfo.GetTowerMark(51).transform.position;

        rightHelpFight_shortRangePosition = levelInfo.GetTowerMark(-50).transform.position;
        rightHelpFight_longRangePosition = levelInfo.GetTowerMark(-51).transform.position;
    }

    /// <summary>
    /// Called repeatedly. Each call loads hero loadHeroIndex on every side that still has one, then
    /// advances the index. It returns true only when neither side had a hero at that index; for
    /// example, with 3 left and 2 right heroes, calls 1 to 3 return false and call 4 returns true.
    /// force is not read.
    /// </summary>
    public override bool PreLoadInHeros(bool force)
    {
        bool allOver = true;
        if (loadHeroIndex < PvpDataCenter.leftInfo.heroBeanList.Count)
        {
            // Left hero i stands on mark i+1 and right hero i on mark -(i+1). Hero 0 therefore
            // stands on mark 1, the same mark leftFightPos comes from.
            int towerMarkIndex = loadHeroIndex + 1;
            LoadHero(true, loadHeroIndex, PvpDataCenter.leftInfo.heroBeanList[loadHeroIndex], levelInfo.GetTowerMark(towerMarkIndex), leftFightPos);
            allOver = false;
        }
        // LoadPet returns the existing pet once one is loaded, so calling it on every pass loads
        // each side's pet at most once.
        leftPet = LoadPet(true, PvpDataCenter.leftInfo.godBeast, levelInfo.GetTowerMark(PET_TOWER_MARK_ID));
        if (loadHeroIndex < PvpDataCenter.rightInfo.heroBeanList.Count)
        {
            int towerMarkIndex2 = -loadHeroIndex - 1;
            LoadHero(false, loadHeroIndex, PvpDataCenter.rightInfo.heroBeanList[loadHeroIndex], levelInfo.GetTowerMark(towerMarkIndex2), rightFightPos);
            allOver = false;
        }
        rightPet = LoadPet(false, PvpDataCenter.rightInfo.godBeast, levelInfo.GetTowerMark(-PET_TOWER_MARK_ID));
        loadHeroIndex += 1;
        return allOver;
    }

    /// <summary>
    /// Re-initialises every loaded actor and pet with the hero data and positions they were first
    /// given, for Replay. The front/second-team split by pvpBattleHeroSize matches LoadHero.
    /// </summary>
    public void ResetHeros()
    {
        //左边
        for (int i = 0; i < leftActorList.Count; i++)
        {
            PvpActorAI actorAI = leftActorList[i];
            actorAI.Clear();
            if (i < StaticDataCenter.pvpBattleHeroSize)
            {
                actorAI.Init(true, actorAI.thisHeroBean, actorAI.thisStandPos, actorAI.thisFightPos, false);
            }
            else
            {
                actorAI.Init(true, actorAI.thisHeroBean, actorAI.thisStandPos, actorAI.thisFightPos, true);
            }
        }

        if (leftPet != null)
        {
            leftPet.Init(true, leftPet.thisRolePet, leftPet.thisStandPos);
        }

        //右边
        for (int i = 0; i < rightActorList.Count; i++)
        {
            PvpActorAI actorAI = rightActorList[i];
            actorAI.Clear();
            if (i < StaticDataCenter.pvpBattleHeroSize)
            {
                actorAI.Init(false, actorAI.thisHeroBean, actorAI.thisStandPos, actorAI.thisFightPos, false);
            }
            else
            {
                actorAI.Init(false, actorAI.thisHeroBean, actorAI.thisStandPos, actorAI.thisFightPos, true);
            }
        }

        if (rightPet != null)
        {
            rightPet.Init(false, rightPet.thisRolePet, rightPet.thisStandPos);
        }
    }

    /// <summary>
    /// Returns null when the side already has an actor at this index, so repeated calls create no
    /// duplicates. A new actor is appended, so its list position equals index only when heroes are
    /// loaded in order, as PreLoadInHeros does.
    /// </summary>
    public PvpActorAI LoadHero(bool isLeft, int index, HeroBean heroBean, TowerMark mark, Vector3 fightPos)
    {
        if (isLeft)
        {
            if (index < leftActorList.Count)
                return null;
        }
        else
        {
            if (index < rightActorList.Count)
                return null;
        }

        // Reuses a preloaded actor matched by heroKey. Otherwise it builds a bare GameObject
        // carrying a new PvpActorAI.
        PvpActorAI pvpActorAI = GetHeroFromPreloadByHeroKey(heroBean.heroKey, true) as PvpActorAI;
        if (pvpActorAI == null)
        {
            GameObject go = new GameObject();
            pvpActorAI = go.AddComponent<PvpActorAI>();
        }

        if (isLeft)
        {
            leftActorList.Add(pvpActorAI);
            pvpActorAI.name = "Player_" + index;
        }
        else
        {
            rightActorList.Add(pvpActorAI);
            pvpActorAI.name = "Enemy_" + index;
        }

        if (LevelInfo.GetInstance() != null)
        {
            // Parented under the level's dynamic root when a LevelInfo exists. localScale is set
            // after parenting so the actor keeps unit scale.
            pvpActorAI.transform.parent = LevelInfo.GetInstance().dynamicRoot;
        }
        pvpActorAI.transform.localScale = Vector3.one;

        // The last Init argument is true for slots past pvpBattleHeroSize, marking them as second
        // team.
        if (index < StaticDataCenter.pvpBattleHeroSize)
        {
            pvpActorAI.Init(isLeft, heroBean, mark.transform.position, fightPos, false);
        }
        else
        {
            pvpActorAI.Init(isLeft, heroBean, mark.transform.position, fightPos, true);
        }
       

        return pvpActorAI;
    }

    /// <summary>
    /// Returns null when the pet id is 0 or the mark is missing. If the side already has a pet,
    /// that pet is returned unchanged.
    /// </summary>
    public PvpPetAI LoadPet(bool isLeft, RolePet rolePet, TowerMark mark)
    {
        if (rolePet.petId == 0 || mark == null)
        {
            return null;
        }

        if (isLeft)
        {
            if (leftPet != null)
            {
                return leftPet;
            }
        }
        else
        {
            if (rightPet != null)
            {
                return rightPet;
            }
        }

        // Preloaded pets are looked up by petId. Otherwise a fresh GameObject with a PvpPetAI is
        // built.
        PvpPetAI pvpPetAI = GetHeroFromPreload(rolePet.petId, true) as PvpPetAI;
        if (pvpPetAI == null)
        {
            GameObject go = new GameObject();
            pvpPetAI = go.AddComponent<PvpPetAI>();
        }

        if (isLeft)
        {
            pvpPetAI.name = "Player_Pet";
        }
        else
        {
            pvpPetAI.name = "Enemy_Pet";
        }


        if (LevelInfo.GetInstance() != null)
        {
            pvpPetAI.transform.parent = LevelInfo.GetInstance().dynamicRoot;
        }
        pvpPetAI.transform.localScale = Vector3.one;
        pvpPetAI.Init(isLeft, rolePet, mark.transform.position);

        return pvpPetAI;
    }


    /// <summary>
    /// Shows the left hero at leftCurIndex on the panel with its stored buffs and makes it
    /// leftActorAI. It does nothing when leftCurIndex is past the hero list.
    /// </summary>
    public void CreateLeftHero()
    {
        PvpPlayerInfo player = PvpDataCenter.leftInfo;
        if (player.heroBeanList.Count > leftCurIndex)
        {
            HeroBean heroBean = player.heroBeanList[leftCurIndex];
            HeroTemplateVO heroTemplate = StaticDataCenter.GetHeroTemplate(heroBean.heroId);
            
            List<int> buffs = null;
            if (myBuffList.ContainsKey(leftCurIndex))
            {
                buffs = myBuffList[leftCurIndex];
            }

            pvpPanel.InitHeroInfo(true, player.name, heroBean.baseHp, heroBean.traitLv, (int)heroBean.fightCap, heroBean.skillNum, heroTemplate, buffs, 0, heroBean.skinList);
            if (leftCurIndex > leftActorList.Count)
            {
                Debug.LogError("My Hero (" + leftCurIndex + ") is not in leftActorList Count=" + leftActorList.Count);
            }
            else
            {
                // In StartLevel this runs before CreateRightHero, and rightActorAI may be null
                // then. In that case the mutual enemy link is made by CreateRightHero.
                leftActorAI = leftActorList[leftCurIndex];
                if (rightActorAI != null)
                {
                    rightActorAI.enemyActorAI = leftActorAI;
                    leftActorAI.enemyActorAI = rightActorAI;
                }
            }
        }
    }

    /// <summary>
    /// Mirror of CreateLeftHero for the right side. It returns early when the hero template cannot
    /// be found.
    /// </summary>
    public void CreateRightHero()
    {
        PvpPlayerInfo player = PvpDataCenter.rightInfo;
        if (player.heroBeanList.Count > rightCurIndex)
        {
            HeroBean heroBean = player.heroBeanList[rightCurIndex];
            HeroTemplateVO heroTemplate = StaticDataCenter.GetHeroTemplate(heroBean.heroId);
            List<int> buffs = null;

            if (heroBean == null || heroTemplate == null)
            {
                Debug.LogError("Can't find enemy, index=" + rightCurIndex + ", heroID=" + heroBean.heroId);
                return;
            }

            if (enemyBuffList.ContainsKey(rightCurIndex))
            {
                buffs = enemyBuffList[rightCurIndex];
            }
            pvpPanel.InitHeroInfo(false, player.name, heroBean.baseHp, heroBean.traitLv, (int)heroBean.fightCap, heroBean.skillNum, heroTemplate, buffs, 0, heroBean.skinList);
            if (rightCurIndex > rightActorList.Count)
            {
                Debug.LogError("Enemy Hero (" + rightCurIndex + ") is not in rightActorList Count=" + rightActorList.Count);
                return;
            }
            rightActorAI = rightActorList[rightCurIndex];

            if (leftActorAI != null)
            {
                rightActorAI.enemyActorAI = leftActorAI;
                leftActorAI.enemyActorAI = rightActorAI;
            }
        }
    }

    public void ClearLeftHero()
    {
        // Uses the current index, so it must run before NextBattle advances leftCurIndex. The
        // actor is cleared and hidden, not destroyed.
        pvpPanel.ClearOneHeroIcon(true, leftCurIndex);
        if (leftActorAI != null)
        {
            leftActorAI.Clear();
            leftActorAI.gameObject.SetActive(false);
            leftActorAI = null;
        }

        ClearBuffStack(true, leftCurIndex);
    }

    public void ClearRightHero()
    {
        pvpPanel.ClearOneHeroIcon(false, rightCurIndex);
        if (rightActorAI != null)
        {
            rightActorAI.Clear();
            rightActorAI.gameObject.SetActive(false);
            rightActorAI = null;
        }

        ClearBuffStack(false, rightCurIndex);
    }

    /// <summary>
    /// Only buff templates whose type is 161 update the panel's stack display. Other buffs are
    /// ignored here.
    /// </summary>
    public void ShowBuffStack(bool isLeft, int buffId, int heroIndex, int stackCount, PvpActorAI actor)
    {
        SkillBuffTemplateVO skillBuff = SkillBuffTemplateVODataCenter.GetTemplateVO(buffId, true);
        if (skillBuff.type == 161)
        {
            pvpPanel.ShowBuffStack(isLeft, heroIndex, stackCount,actor);
        }
    }
    /// <summary>
    /// The default buffId of -1 clears the hero's stack display unconditionally. Any other id
    /// clears it only when its template has type 161.
    /// </summary>
    public void ClearBuffStack(bool isLeft, int heroIndex,int buffId = -1)
    {
        if (buffId == -1)
        {
            pvpPanel.ClearBuffStack(isLeft, heroIndex);
            return;
        }
        SkillBuffTemplateVO skillBuff = SkillBuffTemplateVODataCenter.GetTemplateVO(buffId, true);
        if (skillBuff != null)
        {
            if (skillBuff.type == 161)
            {
                pvpPanel.ClearBuffStack(isLeft, heroIndex);
            }
        }      
    }

    /// <summary>
    /// Also reached from Replay. It resets indices, selects battle 0, resets buff tables, opens the
    /// panel, creates the current heroes and runs InitBattle.
    /// </summary>
    public override void StartLevel()
    {
        state = STATE_START_SCREEN;
        leftCurIndex = 0;
        rightCurIndex = 0;
        isEnemyTurn = false;

        battleIndex = 0;
        // With no battles pvpBattleInfo stays null, InitBattle returns early, and HeroBornOver
        // later goes straight to AllBattleOver.
        if (PvpDataCenter.pvpBattleList.Count > 0)
        {
            pvpBattleInfo = PvpDataCenter.pvpBattleList[battleIndex];
        }
        else
        {
            Debug.LogError("PvpDataCenter.pvpBattleList.Count==0");
            pvpBattleInfo = null;
        }


        AudioMgr.PlaySound(34);
        AudioMgr.PlayBackGround(100003, true);

        int i = 0;
        // Keys are zero-based hero indices. An existing list is cleared instead of replaced, so a
        // replay starts with no buffs.
        for (i = 0; i < PvpDataCenter.rightInfo.heroBeanList.Count; i++)
        {
            if (!enemyBuffList.ContainsKey(i))
            {
                enemyBuffList.Add(i, new List<int>());
            }
            else
            {
                enemyBuffList[i].Clear();
            }
        }
        for (i = 0; i < PvpDataCenter.leftInfo.heroBeanList.Count; i++)
        {
            if (!myBuffList.ContainsKey(i))
            {
                myBuffList.Add(i, new List<int>());
            }
            else
            {
                myBuffList[i].Clear();
            }
        }

        // The panel must exist before CreateLeftHero, CreateRightHero and InitBattle, which all
        // call it.
        pvpPanel = UIPanelManagerLocal.instance.OpenPanel("Battle/PvpPanel") as PvpPanel;
        pvpPanel.Init();
        CreateLeftHero();
        CreateRightHero();
        pvpPanel.ClearAllBuffStack();

        // Runs after both heroes are created, because InitBattle calls StopRound and InitRound on
        // the current actors.
        InitBattle();

        //hitPlannner
        hitPlannnertakeDamageCd = true;
        hitPlannnerdodgeCd = true;
        hitPlannnerAttackCdTime = 0;
        hitPlannnerDodgeCdTime = 0;
        hitPlannnerAttackChance = StaticDataCenter.GetConstVO().anniversaryBoss_attack_chance;
        hitPlannnerDodgeChance = StaticDataCenter.GetConstVO().anniversaryBoss_hide_chance;
        // Only PVE battles try the opening dialogue for Main.waveID.
        if (PvpDataCenter.pvpType == EmPVPType.PVE)
                {
                    TryOpenDialog(Main.waveID, EmDialogueType.startBattleDlg);
                }
    }

    public void StartScreen()
    {
        // Opens the start screen through the global panel manager as an independent panel.
        pvpPanelStart = UIPanelManagerGlobal.instance.OpenPanelIndependent("Battle/PvpPanelStart") as PvpPanelStart;
    }
    public void StartScreenOver()
    {
        // Born animations start once, however many times the start screen reports that it is
        // finished.
        if (state != STATE_IN_BORN)
        {
            state = STATE_IN_BORN;
            AllHeroBorn();
        }
    }

    public void AllHeroBorn()
    {
        // Starts the born animation on every loaded actor, second-team ones included.
        foreach (PvpActorAI item in leftActorList)
        {
            if (item != null)
                item.StartBorn();
        }
        foreach (PvpActorAI item in rightActorList)
        {
            if (item != null)
                item.StartBorn();
        }
    }

    /// <summary>
    /// Moves on to pets only when both current actors report isActionEnd, so the side that finishes
    /// first gets no effect and the later call proceeds. With no battles it ends at once.
    /// </summary>
    public void HeroBornOver()
    {
        if (PvpDataCenter.pvpBattleList.Count > 0)
        {
            if (leftActorAI.isActionEnd && rightActorAI.isActionEnd)
            {
                AllPetBorn();
            }
        }
        else
        {
            Debug.LogError("PVP StartGame: PvpDataCenter.pvpBattleList.Count == 0");
            AllBattleOver();
        }
    }

    public void AllPetBorn()
    {
        // With no pets on either side, it skips straight to PetBornOver.
        if (leftPet != null || rightPet != null)
        {
            if (leftPet != null)
            {
                leftPet.StartBorn();
            }
            if (rightPet != null)
            {
                rightPet.StartBorn();
            }
        }
        else
        {
            PetBornOver();
        }
    }

    /// <summary>
    /// Applies the opening round's MP and type-1 buffs for one side. It returns when there are no
    /// rounds or round 0 lacks IS_INIT_ROUND. On a defend round the MP fields swap: with mymp 10
    /// and enemymp 20, the left actor gets 20 and the right gets 10. Buffs with isMe 0 go to the
    /// left side and others to the right.
    /// </summary>
    public void PetBuff(bool isLeft)
    {
        if (roundInfoList.Count == 0)
        {
            return;
        }

        PVPRoundInfo roundInfo = roundInfoList[0];
        if ((roundInfo.attackType & IS_INIT_ROUND) == 0)
        {
            return;
        }
        if ((roundInfo.attackType & IS_DEFEND_ROUND) != 0)
        {
            if (isLeft)
            {
                leftActorAI.InitRoundMp(roundInfo.enemymp);
            }
            else
            {
                rightActorAI.InitRoundMp(roundInfo.mymp);
            }
        }
        else
        {
            if (isLeft)
            {
                leftActorAI.InitRoundMp(roundInfo.mymp);
            }
            else
            {
                rightActorAI.InitRoundMp(roundInfo.enemymp);
            }
        }
        foreach (PVPBuffInfo buff in roundInfo.buffList)
        {
            if (buff.type == 1)
            {
                if (buff.isMe == 0)
                {
                    if (isLeft)
                    {
                        AddLeftBuff(buff);
                    }
                }
                else
                {
                    if (!isLeft)
                    {
                        AddRightBuff(buff);
                    }
                }
                
            }
        }
    }

    public void PetBornOver()
    {
        // Starts both current actors fighting once. It needs both leftActorAI and rightActorAI
        // set.
        if (state != STATE_IN_BATTLE)
        {
            state = STATE_IN_BATTLE;
            leftActorAI.StartBattle();
            rightActorAI.StartBattle();
        }
    }

    public void Replay()
    {
        // Current heroes are cleared using the present indices before StartLevel resets them to 0.
        // ResetHeros then re-initialises every actor for the new playback.
        pvpPanel.ClearHeroList();
        ClearLeftHero();
        ClearRightHero();

        StartScreen();

        ResetHeros();

        StartLevel();
    }

    public void StartFight()
    {
        // The first round starts only when both current actors have finished their action.
        if (leftActorAI.isActionEnd && rightActorAI.isActionEnd)
        {
            StartRound();
        }
    }

    /// <summary>
    /// True only when roundIndex sits on the final entry of roundInfoList.
    /// </summary>
    public bool IsLastRound()
    {
        if (roundIndex == roundInfoList.Count - 1)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// True when the current round is the last, when the next round belongs to the other side, or
    /// when the next round lacks IS_SKILL. For example, with isEnemyTurn false and a next
    /// attackType of 0x41, the defend bit differs and the result is true.
    /// </summary>
    public bool IsLastSkillRound()
    {
        if (roundIndex == roundInfoList.Count - 1)
        {
            return true;
        }
        if (isEnemyTurn != ((roundInfoList[roundIndex + 1].attackType & IS_DEFEND_ROUND) != 0))
        {
            return true;
        }
        if ((roundInfoList[roundIndex + 1].attackType & IS_SKILL) == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Advances only after both actors have finished, and never after the battle is over.
    /// </summary>
    public void NextRound()
    {
        if (state == STATE_BATTLE_OVER)
        {
            return;
        }
        if (!leftActorAI.isActionEnd || !rightActorAI.isActionEnd)
        {
            return;
        }
        roundIndex += 1;
        StartRound();
    }

    public void StartRound()
    {
        if (state == STATE_BATTLE_OVER)
        {
            return;
        }

        // Past the last round, the battle result is shown instead.
        if (roundIndex >= roundInfoList.Count)
        {
            StopRound();
        }
        else
        {
            PVPRoundInfo roundInfo = roundInfoList[roundIndex];
            pvpPanel.SetRound(roundInfo.round);
            // Any helper from the previous round is sent back before the new round plays.
            HelpActorBack();

            if ((roundInfo.attackType & IS_DEFEND_ROUND) != 0)
            {
                TDDebug.LogPVP(string.Format("Round {0} Enemy {1} D{2} C{3} D{4} C{5}", roundIndex, roundInfo.attackType, roundInfo.myDamagehp, roundInfo.myCurehp, roundInfo.enemyDamagehp, roundInfo.enemyCurehp), DebugLevel.Detail);
                // A positive attackHeroIndex is a one-based helper slot. The helper is placed and
                // both main actors stop, and PlayHelpRound then plays the helper.
                if (roundInfo.attackHeroIndex > 0)
                {
                    Debug.Log("敌方：大王叫我来助阵 + attackHeroIndex =" + roundInfo.attackHeroIndex);
                    CreateRightHelpRound(roundInfo.attackHeroIndex - 1, roundInfo.skillId);
                    leftActorAI.StopRound();
                    rightActorAI.StopRound();
                }
                else
                {
                    leftActorAI.StopRound();
                    rightActorAI.PlayRound(roundInfo);
                }
                
                isEnemyTurn = true;
            }
            else
            {
                if (roundInfo.attackHeroIndex > 0)
                {
                    Debug.Log("我方：大王叫我来助阵 + attackHeroIndex =" + roundInfo.attackHeroIndex );
                    CreateLeftHelpRound(roundInfo.attackHeroIndex - 1, roundInfo.skillId);
                    leftActorAI.StopRound();
                    rightActorAI.StopRound();
                }
                else
                {
                    rightActorAI.StopRound();
                    leftActorAI.PlayRound(roundInfo);
                }
                
                isEnemyTurn = false;
            }
            // Buff removals are applied when the round starts. Additions go through CheckAddBuff.
            CheckRemoveBuff(roundInfo);
        }
    }

    /// <summary>
    /// 播放助阵英雄的行为
    /// </summary>
    public void PlayHelpRound()
    {
        // Plays the current round on whichever helper was placed by CreateLeftHelpRound or
        // CreateRightHelpRound and has helpInBattle set. Past the last round it stops the battle
        // instead.
        if (state == STATE_BATTLE_OVER)
        {
            return;
        }

        if (roundIndex >= roundInfoList.Count)
        {
            StopRound();
        }
        else
        {
            if (leftHelpActorAI != null && leftHelpActorAI.helpInBattle == true)
            {
                PVPRoundInfo roundInfo = roundInfoList[roundIndex];
                leftHelpActorAI.PlayRound(roundInfo);
            }
            if (rightHelpActorAI != null && rightHelpActorAI.helpInBattle == true)
            {
                PVPRoundInfo roundInfo = roundInfoList[roundIndex];
                rightHelpActorAI.PlayRound(roundInfo);
            }
        }
    }

    /// <summary>
    /// Uses an already-loaded left actor as the helper. A skill helpPosition of 1 moves it to the
    /// short-range spot and 2 to the long-range spot, and any other value keeps its position.
    /// </summary>
    private void CreateLeftHelpRound(int heroIndex, int skillID)
    {
        PvpPlayerInfo player = PvpDataCenter.leftInfo;
        if (player.heroBeanList.Count > heroIndex)
        {
            if (heroIndex > leftActorList.Count)
            {
                Debug.LogError("My Hero (" + heroIndex + ") is not in leftActorList Count=" + leftActorList.Count);
            }
            else
            {
                leftHelpActorAI = leftActorList[heroIndex];
                SkillTemplateVO skillTemplateVO = SkillTemplateVODataCenter.GetTemplateVO(skillID, true);
                if (skillTemplateVO != null)
                {
                    if (skillTemplateVO.helpPosition == 1)
                    {
                        leftHelpActorAI.InitHelpPos(leftHelpFight_shortRangePosition);

                    }
                    else if (skillTemplateVO.helpPosition == 2)
                    {
                        leftHelpActorAI.InitHelpPos(leftHelpFight_longRangePosition);
                    }
                }

                leftHelpActorAI.HelpInOrOut(true);

                if (leftHelpActorAI != null)
                {
                    rightActorAI.enemyActorAI = leftActorAI;
                    leftHelpActorAI.enemyActorAI = rightActorAI;
                }
            }
        }
    }

    //助阵英雄回去
    public void HelpActorBack()
    {
        // Sends each helper back and clears the reference, so the next round places helpers fresh.
        if (leftHelpActorAI != null)
        {
            Debug.Log("我方 ：报告大王我回去了");
            leftHelpActorAI.HelpInOrOut(false);
            leftHelpActorAI = null;
        }
        if (rightHelpActorAI != null)
        {
            Debug.Log("敌方 ：报告大王我回去了");
            rightHelpActorAI.HelpInOrOut(false);
            rightHelpActorAI = null;
        }
    }

    /// <summary>
    /// Mirror of CreateLeftHelpRound for the right side, using the right help spots.
    /// </summary>
    private void CreateRightHelpRound(int heroIndex, int skillID)
    {
        PvpPlayerInfo player = PvpDataCenter.rightInfo;
        if (player.heroBeanList.Count > heroIndex)
        {
            if (heroIndex > rightActorList.Count)
            {
                Debug.LogError("My Hero (" + heroIndex + ") is not in leftActorList Count=" + rightActorList.Count);
            }
            else
            {
                rightHelpActorAI = rightActorList[heroIndex];
                SkillTemplateVO skillTemplateVO = SkillTemplateVODataCenter.GetTemplateVO(skillID, true);
                if (skillTemplateVO != null)
                {
                    if (skillTemplateVO.helpPosition == 1)
                    {
                        rightHelpActorAI.InitHelpPos(rightHelpFight_shortRangePosition);

                    }
                    else if (skillTemplateVO.helpPosition == 2)
                    {
                        rightHelpActorAI.InitHelpPos(rightHelpFight_longRangePosition);
                    }
                }

                rightHelpActorAI.HelpInOrOut(true);
                if (rightHelpActorAI != null)
                {
                    rightHelpActorAI.enemyActorAI = leftActorAI;
                    leftActorAI.enemyActorAI = rightActorAI;
                }
            }
        }

    }

    /// <summary>
    /// Every buff entry whose type is not 1 is treated as a removal. heroIndex is one-based and
    /// isMe 0 means the left side; for example, heroIndex 2 with isMe 1 removes the id from
    /// enemyBuffList[1] and from right actor 1.
    /// </summary>
    public void CheckRemoveBuff(PVPRoundInfo roundInfo)
    {
        foreach (PVPBuffInfo buff in roundInfo.buffList)
        {
            if (buff.type == 1)
            {
                continue;
            }
            bool isLeft = buff.isMe == 0;
            int heroIndex = buff.heroIndex - 1;
            if (isLeft)
            {
                if (myBuffList.ContainsKey(heroIndex))
                {
                    myBuffList[heroIndex].Remove(buff.buffId);
                    leftActorList[heroIndex].RemoveBuff(buff.buffId);
                    pvpPanel.ChangeHeroBuff(isLeft, heroIndex, myBuffList[heroIndex]);
                    ClearBuffStack(isLeft, heroIndex,buff.buffId);

                    // When a type-3 entry is removed while the actor still reports stacks, effect
                    // 23 plays at its stand position.
                    if (leftActorList[heroIndex].GetStackCount() > 0&&buff.type == 3)
                    {
                        //被爆破武士，施放特效。
                        EffectController.PlayEffectRelease(23, leftActorList[heroIndex].thisStandPos);
                    }
                }
            }
            else
            {
                if (enemyBuffList.ContainsKey(heroIndex))
                {
                    enemyBuffList[heroIndex].Remove(buff.buffId);
                    rightActorList[heroIndex].RemoveBuff(buff.buffId);
                    pvpPanel.ChangeHeroBuff(isLeft, heroIndex, enemyBuffList[heroIndex]);
                    ClearBuffStack(isLeft, heroIndex, buff.buffId);

                    if (rightActorList[heroIndex].GetStackCount() > 0 && buff.type == 3)
                    {
                        //被爆破武士，施放特效。
                        EffectController.PlayEffectRelease(23, rightActorList[heroIndex].thisStandPos);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds type-1 buff entries only while in battle. isMe 0 sends a buff to the left side and any
    /// other value to the right.
    /// </summary>
    public void CheckAddBuff(PVPRoundInfo roundInfo)
    {
        if (state != STATE_IN_BATTLE)
        {
            return;
        }
        foreach (PVPBuffInfo buff in roundInfo.buffList)
        {
            if (buff.type != 1)
            {
                continue;
            }
            if (buff.isMe == 0)
            {
                AddLeftBuff(buff);
            }
            else
            {
                AddRightBuff(buff);
            }
        }
    }

    /// <summary>
    /// heroIndex is one-based. The id goes into the side's list and onto the actor, then the panel
    /// and stack display are refreshed with the entry's stackCount.
    /// </summary>
    public void AddLeftBuff(PVPBuffInfo buff)
    {
        int heroIndex2 = buff.heroIndex - 1;
        if (myBuffList.ContainsKey(heroIndex2))
        {
            myBuffList[heroIndex2].Add(buff.buffId);
            leftActorList[heroIndex2].AddBuff(buff.buffId);
            pvpPanel.ChangeHeroBuff(buff.isMe==0, heroIndex2, myBuffList[heroIndex2]);
            ShowBuffStack(buff.isMe == 0, buff.buffId, heroIndex2, buff.stackCount,leftActorList[heroIndex2]);

            leftActorList[heroIndex2].CheckRemoveStackBomb(buff.stackCount);
        }
    }
    public void AddRightBuff(PVPBuffInfo buff)
    {
        int heroIndex2 = buff.heroIndex - 1;
        if (enemyBuffList.ContainsKey(heroIndex2))
        {
            enemyBuffList[heroIndex2].Add(buff.buffId);
            rightActorList[heroIndex2].AddBuff(buff.buffId);
            pvpPanel.ChangeHeroBuff(buff.isMe==0, heroIndex2, enemyBuffList[heroIndex2]);
            ShowBuffStack(buff.isMe == 0, buff.buffId, heroIndex2, buff.stackCount, rightActorList[heroIndex2]);
            rightActorList[heroIndex2].CheckRemoveStackBomb(buff.stackCount);
        }
    }

    /// <summary>
    /// On a draw the round display is reset to 0. Each current actor is stopped and told whether it
    /// won.
    /// </summary>
    public void StopRound()
    {
        TDDebug.LogPVP("StopRound", DebugLevel.Info);

        if (pvpBattleInfo.win == BATTLE_DRAW)
        {
            pvpPanel.SetRound(0);
        }

        if (leftActorAI != null)
        {
            leftActorAI.StopRound();
            leftActorAI.WinLose(pvpBattleInfo.win == BATTLE_WIN);
        }
        if (rightActorAI != null)
        {
            rightActorAI.StopRound();
            rightActorAI.WinLose(pvpBattleInfo.win == BATTLE_LOSE);
        }
    }

    public void InitBattle()
    {
        // roundIndex resets before the null check, so a missing battle still leaves it at 0.
        roundIndex = 0;
        if (pvpBattleInfo == null)
        {
            return;
        }
        roundInfoList = pvpBattleInfo.roundInfoList;

        if (state == STATE_BATTLE_OVER)
        {
            return;
        }
        // Reads round 0 without a Count check, so a battle needs at least one round. InitRound is
        // told whether the battle is already running, which is false when called from StartLevel
        // and true from NextBattle.
        PVPRoundInfo roundInfo = roundInfoList[roundIndex];
        pvpPanel.SetRound(roundInfo.round);
        if ((roundInfo.attackType & IS_INIT_ROUND) != 0)
        {
            if ((roundInfo.attackType & IS_DEFEND_ROUND) != 0)
            {
                leftActorAI.StopRound();
                rightActorAI.InitRound(roundInfo, state == STATE_IN_BATTLE);
                isEnemyTurn = true;
            }
            else
            {
                rightActorAI.StopRound();
                leftActorAI.InitRound(roundInfo, state == STATE_IN_BATTLE);
                isEnemyTurn = false;
            }
            // The opening round is consumed here, so StartRound begins at round 1.
            roundIndex += 1;
        }
        CheckRemoveBuff(roundInfo);
    }

    public void NextBattle(bool isHero)
    {
        // On a draw, a side still in its lose state stops the advance. The method returns without
        // changing battleIndex.
        if (pvpBattleInfo.win == BATTLE_DRAW)
        {
            if ((leftActorAI != null && leftActorAI.InLoseState()) ||
                (rightActorAI != null && rightActorAI.InLoseState()))
            {
                return;
            }
        }

        battleIndex += 1;
        if (battleIndex < PvpDataCenter.pvpBattleList.Count)
        {
            pvpBattleInfo = PvpDataCenter.pvpBattleList[battleIndex];

            // enemyHeroIndex and heroIndex are one-based. When the recorded hero differs from the
            // current one, the side moves to its next hero; the index always advances by exactly
            // one.
            if (rightCurIndex != pvpBattleInfo.enemyHeroIndex - 1)
            {
                // When a second team exists, the actor at pvpBattleHeroSize plus the current index
                // is revealed. For example, with size 3 and rightCurIndex 0, actor 3 becomes
                // visible and effect 22 plays at its spot.
                if (rightActorList.Count > StaticDataCenter.pvpBattleHeroSize)
                {
                    int nextIndex = StaticDataCenter.pvpBattleHeroSize + rightCurIndex;
                    if (nextIndex < rightActorList.Count)
                    {
                        rightActorList[nextIndex].SetInvisible(false);
                        rightActorList[nextIndex].ShowSecondTeamBuff();
                        rightActorList[nextIndex].isSecondTeam = false;
                        EffectController.PlayEffectRelease(22, rightActorList[nextIndex].thisStandPos);
                    }
                }

                ClearRightHero();
                rightCurIndex += 1;
                CreateRightHero();
                // The new hero starts fighting before InitBattle plays the next battle's opening
                // round.
                rightActorAI.StartBattle();
            }

            if (leftCurIndex != pvpBattleInfo.heroIndex - 1)
            {
                if (leftActorList.Count > StaticDataCenter.pvpBattleHeroSize)
                {
                    int nextIndex = StaticDataCenter.pvpBattleHeroSize + leftCurIndex;
                    if (nextIndex < leftActorList.Count)
                    {
                        leftActorList[nextIndex].SetInvisible(false);
                        leftActorList[nextIndex].ShowSecondTeamBuff();
                        leftActorList[nextIndex].isSecondTeam = false;
                        EffectController.PlayEffectRelease(22, leftActorList[nextIndex].thisStandPos);
                    }
                }

                ClearLeftHero();
                leftCurIndex += 1;
                CreateLeftHero();
                leftActorAI.StartBattle();
            }
            
            InitBattle();
        }
        else
        {
            AllBattleOver();
        }
    }

    public void HelpHeroGoInBattle()
    {
        
    }

    public void SkipBattle()
    {
        // Skipping is only allowed during the born and battle states.
        if (state == STATE_IN_BORN || state == STATE_IN_BATTLE)
        {
            AllBattleOver();
        }
    }

    public void AllBattleOver()
    {
        // Stops both actors from updating and sets preSkipBattle. The results wait for Update to
        // see asset loading finished.
        if (state != STATE_BATTLE_OVER)
        {
            state = STATE_BATTLE_OVER;

            if (leftActorAI != null)
                leftActorAI.canUpdate = false;

            if (rightActorAI != null)
                rightActorAI.canUpdate = false;

            preSkipBattle = true;
        }
    }

    void Update()
    {
        if (preSkipBattle && AssetBundleLoader.IsLoadAssetOver())
        {
            preSkipBattle = false;
            // battleIndex is moved to the last battle so the playback counts as complete. The
            // skill effect is closed first so the time scale is restored.
            battleIndex = PvpDataCenter.pvpBattleList.Count - 1;
            if (inCastSkillScreenEffect)
            {
                CastSkillScreenEffects(false);
            }
            OnBattleEndAnimationFinished();
        }
        if (hitPlannnertakeDamageCd == true)
        {
            // Timers fall by Main.standardDeltaTime and may go below zero. ShowPlannnerTalk only
            // checks for values of 0 or less.
            hitPlannnerAttackCdTime -= Main.standardDeltaTime;
        }
        if (hitPlannnerdodgeCd == true)
        {
            hitPlannnerDodgeCdTime -= Main.standardDeltaTime;
        }
    }

    public void OnBattleEndAnimationFinished()
    {
        // The first matching result source picks the panel, with club battles checked first. When
        // no source is set, only an error is logged.
        if (Main.IsInClubPvpBattle())
        {
            UIPanelManagerLocal.instance.OpenPanel("Battle/PVPResultPanel", new object[]{pvpPanelInit});
        }
        else if (PvpDataCenter.pvpBattleResult != null)
        {
            UIPanelManagerLocal.instance.OpenPanel("Battle/PVPResultPanel", new object[] { pvpPanelInit });
            BeginnersGuideLogic.ProcessEvent(EmGuideEvent.BattleAccount);
            pvpPanelInit = false;
        }
        else if (PvpDataCenter.worldBossBattleResult != null)
        {
            UIPanelManagerLocal.instance.OpenPanel("Battle/WorldBossResultPanel");
        }
        else if (PvpDataCenter.hitPlannnerBossResult != null)
        {
            UIPanelManagerLocal.instance.OpenPanel("Battle/HitPlannnerResultPanel");
        }
        else if (BattleFieldDataCenter.battleJieSuanMsg !=null)
        {
            UIPanelManagerLocal.instance.OpenPanel("Battle/FbJieSuanUIpanel", new object[] { BattleFieldDataCenter.battleJieSuanMsg });
        }
        else
        {
            Debug.LogError("PVP Battle End has no result.");
        }
    }

    private void GetTwoCamera()
    {
        // Runs its search only until both cameras are found.
        if (myCamera != null && enemyCamera != null)
            return;

        foreach (Camera camera in Camera.allCameras)
        {
            if (camera.name == "PlayOneCamera")
            {
                enemyCamera = camera;
            }
            if (camera.name == "PlayTwoCamera")
            {
                myCamera = camera;
            }
        }

        if (myCamera != null && enemyCamera != null)
        {
            // The effect mask is the intersection, taken before merging. For example, masks 0b0101
            // and 0b0110 give effects 0b0100, and myCamera then renders 0b0111 alone while
            // enemyCamera is off.
            layerMaskEffects = myCamera.cullingMask & enemyCamera.cullingMask;
            myCamera.cullingMask |= enemyCamera.cullingMask;
            enemyCamera.enabled = false;
        }
    }

	public void ChangeCamera(bool isMe, bool isChange)
    {
        // Puts the chosen side's camera in front at depth 15 and the other at 1. It toggles the
        // grayscale effect on the other camera, if it has one.
        if (isMe)
        {
            myCamera.depth = 15;
            enemyCamera.depth = 1;
            UnityStandardAssets.ImageEffects.Grayscale grayscale = enemyCamera.gameObject.GetComponent<UnityStandardAssets.ImageEffects.Grayscale>();
            if (grayscale != null)
            {
                grayscale.enabled = isChange;
            }
        }
        else
        {
            myCamera.depth = 1;
            enemyCamera.depth = 15;
            UnityStandardAssets.ImageEffects.Grayscale grayscale = myCamera.gameObject.GetComponent<UnityStandardAssets.ImageEffects.Grayscale>();
            if (grayscale != null)
            {
                grayscale.enabled = isChange;
            }
        }
    }

    public void CastSkillScreenEffects(bool show, PvpActorAI skillCaster = null)
    {
        // Repeat calls with the same value do nothing. Showing requires a non-null skillCaster.
        if (inCastSkillScreenEffect == show)
            return;

        inCastSkillScreenEffect = show;
        pvpPanel.ShowCastSkillBlack(show);
        if (show)
        {
            Main.SetGameSlow(true, CAST_SKILL_TIME_SCALE);
            int depth = show ? 15 : 2;

            // For the camp-side caster, with my 0b0111, enemy 0b0110 and effects 0b0100, myCamera
            // becomes 0b0101 and enemyCamera drops to 0b0010. For the other side, enemyCamera goes
            // in front and keeps its layers plus the effects.
            if (skillCaster.isCampHero)
            {
                myCamera.depth = depth;
                myCamera.cullingMask &= ~(enemyCamera.cullingMask);
                myCamera.cullingMask |= layerMaskEffects;
                enemyCamera.depth = 1;
                enemyCamera.cullingMask &= ~layerMaskEffects;
            }
            else
            {
                myCamera.depth = 1;
                myCamera.cullingMask &= ~(enemyCamera.cullingMask);
                enemyCamera.depth = depth;
                enemyCamera.cullingMask |= layerMaskEffects;
            }

            enemyCamera.enabled = true;
        }
        else
        {
            // Normal time returns, myCamera takes back enemyCamera's layers, and enemyCamera is
            // disabled again.
            Main.SetGameSlow(false, CAST_SKILL_TIME_SCALE);
            myCamera.depth = 1;
            myCamera.cullingMask |= enemyCamera.cullingMask;
            enemyCamera.enabled = false;
        }
    }

    public bool TryOpenDialog(int waveID, EmDialogueType dialogType)
    {
        // Returns false when the wave has no dialogue template. Unsupported dialogue types are
        // logged and play dialogue id 0.
        WaveDialogueTemplateVO waveDialogueTemplateVO = WaveDialogueTemplateVODataCenter.GetTemplateVO(waveID, false);
        if (waveDialogueTemplateVO == null)
        {
            return false;
        }
        else
        {
            int dialogID = 0;
            if (dialogType == EmDialogueType.startBattleDlg)
            {
                dialogID = waveDialogueTemplateVO.warBegan;
            }
            else if (dialogType == EmDialogueType.battleWinDlg)
            {
                dialogID = waveDialogueTemplateVO.warEnd;
            }
            else
            {
                Debug.LogWarning("Unsupport dialog type: " + dialogType);
            }

            return DialogueLogic.PlayDialog(dialogID, true);
        }
    }

    public void OnDialogPlayFinished()
    {
        
    }
    public void ShowPlannnerTalk(EmHitPlannnerPopType type)
    {
        // The roll is in the range 0 to 9999, so a chance of 2500 gives a 25 percent popup. After
        // a popup the matching Cd flag is false, so the timer freezes until the next call that
        // does not show a popup.
        int attackOdds = UnityEngine.Random.Range(0, 10000);
      
            switch (type)
            {
                case EmHitPlannnerPopType.TAKEDAMAGE:

                    if (hitPlannnerAttackCdTime <= 0 && attackOdds < hitPlannnerAttackChance)
                    {
                        hitPlannnertakeDamageCd = false;
                        pvpPanel.ShowPlannnerTalk(type);
                        hitPlannnerAttackCdTime = ResetPlannnerTalkAttackCD();
                    }
                    else
                    {
                        hitPlannnertakeDamageCd = true;
                    }
                    break;

                case EmHitPlannnerPopType.DODGE:
                    if (hitPlannnerDodgeCdTime <= 0 && attackOdds < hitPlannnerDodgeChance)
                    {
                        hitPlannnerdodgeCd = false;
                        pvpPanel.ShowPlannnerTalk(type);
                        hitPlannnerDodgeCdTime = ResetPlannnerTalkDodgeCD();
                    }
                    else
                    {
                        hitPlannnerdodgeCd = true;
                    }
                    break;
            }
    }

      
    int ResetPlannnerTalkAttackCD()
    {
        // The constant is divided by 1000 with integer division, so 2500 yields a cooldown of 2.
        return StaticDataCenter.GetConstVO().anniversaryBoss_attack_cd / 1000;
    }

    int ResetPlannnerTalkDodgeCD()
    {
        return StaticDataCenter.GetConstVO().anniversaryBoss_hide_cd / 1000;
    }

    public override void Release(bool half = false)
    {
        // Cameras are re-enabled and released, and every index returns to 0. Enemy actors and pet
        // are always unloaded.
        base.Release(half);
        

        if (myCamera != null)
        {
            myCamera.enabled = true;
            myCamera = null;
        }
        if (enemyCamera != null)
        {
            enemyCamera.enabled = true;
            enemyCamera = null;
        }

        leftCurIndex = 0;
        rightCurIndex = 0;
        battleIndex = 0;
        roundIndex = 0;

        if (pvpPanel != null)
        {
            pvpPanel.ClearHeroList();
            pvpPanel = null;
        }

        UnloadEnemyAssets();

        // A half release keeps the left actors and pet in the preload pool for reuse. A full
        // release destroys them and unloads preloaded hero resources.
        if (half)
        {
            for (int i = 0; i < leftActorList.Count; i++)
            {
                MoveHeroToPreload(leftActorList[i]);
            }

            leftActorList.Clear();
            leftActorAI = null;
            if (leftPet != null)
            {
                MoveHeroToPreload(leftPet);
                leftPet = null;
            }
        }
        else
        {
            UnloadMyAssets();
            UnloadPreloadHeroRes();
        }

        EffectPoolManager.DestroyAllEffect();
    }

    private void UnloadMyAssets()
    {
        // Releases every left actor and the left pet, then empties the list and references.
        for (int i = 0; i < leftActorList.Count; i++)
        {
            if (leftActorList[i] != null)
            {
                leftActorList[i].Release(true);
            }
        }

        leftActorList.Clear();
        leftActorAI = null;
        if (leftPet != null)
        {
            leftPet.Release(true);
            leftPet = null;
        }
    }

    private void UnloadEnemyAssets()
    {
        // Same as UnloadMyAssets for the right side. Release calls it on every path.
        for (int i = 0; i < rightActorList.Count; i++)
        {
            if (rightActorList[i] != null)
            {
                rightActorList[i].Release(true);
            }
        }

        rightActorList.Clear();
        rightActorAI = null;
        if (rightPet != null)
        {
            rightPet.Release(true);
            rightPet = null;
        }
    }
}
