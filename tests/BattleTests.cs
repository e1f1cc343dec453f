using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Battle: a level's paths, the walkers on them and the battle rules (tests/BattleTests.cs).
[Collection("Game")]
public class BattleTests : System.IDisposable
{
    // A level root holding the path finder and one path per list of points; the points are added
    // in reverse so the name order, not the hierarchy, must decide the walk.
    static PathfindingCenter BuildLevelPaths(params (int id, float width, Vector3[] points)[] paths)
    {
        GameObject level = new GameObject("Level");
        foreach (var p in paths)
        {
            GameObject pathObj = new GameObject("Path" + p.id);
            pathObj.transform.SetParent(level.transform);
            PathMark mark = pathObj.AddComponent<PathMark>();
            mark.pathID = p.id;
            mark.roadWidth = p.width;
            for (int i = p.points.Length - 1; i >= 0; i--)
            {
                GameObject point = new GameObject((i + 1).ToString());
                point.transform.SetParent(pathObj.transform);
                point.transform.position = p.points[i];
                point.AddComponent<PathPointMark>();
            }
        }
        return level.AddComponent<PathfindingCenter>();
    }

    // Rule (CitizenAI.MoveOnPath): a walker that passes the end of a looping path starts again at
    // its first road point; the points are walked in the order of their names.
    [Fact]
    public void CitizenWalksThePathInNameOrderAndLoopsBackAtItsEnd()
    {
        BuildLevelPaths((7, 100f, new[] { new Vector3(0, 0, 0), new Vector3(300, 0, 0), new Vector3(300, 0, 400) }));
        PathMark path = PathfindingCenter.GetEnemyPathData(7);
        Assert.Equal(700f, path.pathLength, 3);

        CitizenAI citizen = new GameObject("Citizen").AddComponent<CitizenAI>();
        citizen.pathmark = path;
        citizen.moveSpeed = 100f;
        citizen.bLoop = true;
        citizen.curState = CitizenAI.AnimState.Move;

        // 100 units a second at 0.25 s a frame: the corner after 12 frames, the end after 28.
        for (int frame = 1; frame <= 28; frame++)
        {
            PlayerLoop.RunFrame(0.25f);
            if (frame == 13)
            {
                Assert.Equal(new Vector3(300, 0, 25), citizen.transform.position);
            }
        }
        Assert.Equal(new Vector3(300, 0, 400), citizen.transform.position);

        PlayerLoop.RunFrame(0.25f);
        Assert.Equal(new Vector3(0, 0, 0), citizen.transform.position);
        Assert.Equal(0f, citizen.curPathDistance);
        PlayerLoop.RunFrame(0.25f);
        Assert.Equal(new Vector3(25, 0, 0), citizen.transform.position);
        Object.Destroy(citizen.gameObject);
    }

    // Rule (PathfindingCenter.CalculatePath, used by HeroAI): a hero's way to a point on another
    // road goes over the paths' points, never across ground off the road; an end point off the road
    // fails with failed_outOfRoad, and a way that stays on the road is the straight line.
    [Fact]
    public void HeroWayCrossingOffRoadGoesOverThePathPoints()
    {
        // Two parallel roads 400 apart joined at their right ends by a third path.
        BuildLevelPaths(
            (1, 100f, new[] { new Vector3(0, 0, 0), new Vector3(500, 0, 0) }),
            (2, 100f, new[] { new Vector3(0, 0, 400), new Vector3(500, 0, 400) }),
            (3, 100f, new[] { new Vector3(500, 0, 0), new Vector3(500, 0, 400) })).InitPaths();

        List<Vector3> way = new List<Vector3>();
        Assert.Equal(EmPathfindingError.success, PathfindingCenter.CalculatePath(new Vector3(100, 0, 0), new Vector3(100, 0, 400), way));
        Assert.True(way.Count > 1);
        Assert.Equal(new Vector3(100, 0, 400), way[way.Count - 1]);
        Assert.Contains(new Vector3(500, 0, 0), way);
        for (int i = 1; i < way.Count; i++)
        {
            Assert.False(PathfindingCenter.IsCrossRoadEdge(way[i - 1], way[i]));
        }

        Assert.Equal(EmPathfindingError.failed_outOfRoad, PathfindingCenter.CalculatePath(new Vector3(100, 0, 0), new Vector3(100, 0, 200), way));
        Assert.Equal(EmPathfindingError.success, PathfindingCenter.CalculatePath(new Vector3(100, 0, 0), new Vector3(400, 0, 20), way));
        Assert.Single(way);
    }

    // Rules (WaveRecord.BattleEnd): at the battle's end each monster type's total lifetime becomes
    // the average over the monsters counted (integer division), a type never counted reports zero
    // for all three lifetimes, and a second BattleEnd leaves the averages alone.
    [Fact]
    public void BattleReportAveragesMonsterLifetimesOnceAtTheEnd()
    {
        RoleDataCenter.roleInfoData.roleInfoBean.roleKey = 77;
        WaveRecord.Init(3, 301);
        Assert.Equal(77, WaveRecord.instance.warReportInfo.roleUid);

        WarReportMonster counted = WaveRecord.GetMonster(5);
        counted.monsterCount = 4;
        counted.ta = 250;
        counted.tl = 90;
        counted.ts = 40;
        WarReportMonster neverCounted = WaveRecord.GetMonster(6);
        Assert.Same(counted, WaveRecord.GetMonster(5));

        WaveRecord.BattleEnd(12.34f, 4000f, -5);
        Assert.Equal(62, counted.ta);
        Assert.Equal(0, neverCounted.ta + neverCounted.tl + neverCounted.ts);
        Assert.Equal(123, WaveRecord.instance.warReportInfo.battleTime);
        Assert.Equal(30000, WaveRecord.instance.warReportInfo.realBattleTime);
        Assert.Equal(0, WaveRecord.instance.ep);

        WaveRecord.BattleEnd(1f, 1f, 5);
        Assert.Equal(62, counted.ta);
        Assert.Equal(0, WaveRecord.instance.ep);
    }

    // Job (LevelInfo.BeginLoadMarkAssets through InstanceMarkManager): a scene mark finds its bundle
    // in the mark table by its id and takes it as the main asset the loader loads; a model asks for
    // the nice bundle where the table has one; an id the table lacks gives nothing to load.
    [Fact]
    public void SceneMarkTakesItsBundleFromTheMarkTable()
    {
        InstanceMarkTemplateVODataCenter table = new GameObject("InstanceMarkTemplateVODataCenter").AddComponent<InstanceMarkTemplateVODataCenter>();
        object[] rows = table.CreateArray(2);
        rows[0] = new InstanceMarkTemplateVO { instanceID = 4101, assetBundleName = "scene_bg_4101" };
        rows[1] = new InstanceMarkTemplateVO { instanceID = 4102, assetBundleName = "hero_4102", niceAssetBundleName = "hero_4102_nice", change = 1 };
        table.Init();

        BackgroundMark mark = new GameObject("Background").AddComponent<BackgroundMark>();
        mark.id = 4101;
        Assert.True(InstanceMarkManager.GetInstance().GetAssetBundleName(mark));
        Assert.Equal("scene_bg_4101", mark.mainAsset);

        Assert.Equal("hero_4102_nice", InstanceMarkManager.GetAssetBundleNameByResourseId(4102, true));
        Assert.Equal("scene_bg_4101", InstanceMarkManager.GetAssetBundleNameByResourseId(4101, true));
        Assert.Equal(1, InstanceMarkManager.GetModelChangeByResourseId(4102));

        AnimObjectMark missing = new GameObject("Missing").AddComponent<AnimObjectMark>();
        missing.id = 4199;
        Assert.False(InstanceMarkManager.GetInstance().GetAssetBundleName(missing));
        Assert.Equal("", missing.mainAsset);
    }

    // What a battle test put in the scene, destroyed after each test.
    readonly List<Object> scene = new List<Object>();

    public void Dispose()
    {
        if (scene.Count == 0)
        {
            return;
        }
        foreach (Object o in scene)
        {
            Object.Destroy(o);
        }
        if (LevelManagerBattle.battlePanel != null)
        {
            Object.Destroy(LevelManagerBattle.battlePanel.gameObject);
        }
        PlayerLoop.RunFrame();
        Main.waveID = Main.levelID = 0;
        Main.levelManager = null;
    }

    // The wave's one group entry (offset, monster), "|" between entries.
    string group = "0,9101";

    // A battle level as the scene bundle and the loader make it: one path of three points, an end
    // point at its end, one empty tower; wave 9301 sends monster 9101 (the given row) down the path
    // once; the other rows are for monsters a test puts on the path itself. Every monster has a
    // model the mark table lacks, so it takes the field without one. The loader sets the level up
    // on the manager of the battle state (the scene is there already, as for a fast load) and the
    // fight is started as the fight button does; the wave's first frames spawn the monster.
    LevelManagerBattle StartBattle(MonsterTemplateVO monster, int endHP = 10, params MonsterTemplateVO[] others)
    {
        ServerReplies.Table<constantTemplateVODataCenter>(new constantTemplateVO { id = 1, time = 1000, frameRate = 30, chance = 10000, critChance = 10000, parryChance = 10000, dodge = 10000, resGrowthRate = 1000 });
        // The factors and the constant row are kept from the first lookup; they are taken anew.
        StaticDataCenter._timeFactor = StaticDataCenter._frameFactor = StaticDataCenter._chanceFactor = 0f;
        typeof(StaticDataCenter).GetField("_constVO", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        monster.monsterID = 9101;
        foreach (MonsterTemplateVO row in others.Append(monster))
        {
            row.model = 9501;
        }
        ServerReplies.Table<MonsterTemplateVODataCenter>(others.Prepend(monster).ToArray());
        ServerReplies.Table<BattleGroupVODataCenter>(new BattleGroupVO { groupID = 9201, monster1 = group });
        ServerReplies.Table<BattleNormalSetVODataCenter>(new BattleNormalSetVO { waveID = 9301, levelID = 93, monster = "0,9201,1", hpRatio = 100, atkRatio = 100, endHP = endHP, endMaxHP = endHP, startRes = 100, manaCap = 10 });
        ServerReplies.Table<BattleLevelInfoVODataCenter>(new BattleLevelInfoVO { levelID = 93, soundID2 = new int[] { 0 } });
        ServerReplies.Table<EffectTemplateVODataCenter>(new EffectTemplateVO { effectID = 29, release = "siwang", bindRelease = "Ground", totalLen = 1000 });
        ServerReplies.Table<GMTemplateVODataCenter>();
        ServerReplies.Table<BubbleDialogueTemplateVODataCenter>();
        ServerReplies.Table<InstanceMarkTemplateVODataCenter>();
        Main.waveID = 9301;
        Main.levelID = 93;
        Main.battleType = BattleType.NORMAL_BATTLE;

        GameObject level = new GameObject("Level");
        scene.Add(level);
        LevelInfo info = level.AddComponent<LevelInfo>();
        GameObject pathObj = new GameObject("Path1");
        pathObj.transform.SetParent(level.transform);
        PathMark path = pathObj.AddComponent<PathMark>();
        path.pathID = 1;
        path.roadWidth = 100f;
        Vector3[] points = { new Vector3(0, 0, 0), new Vector3(1000, 0, 0), new Vector3(1000, 0, 1000) };
        for (int i = 0; i < points.Length; i++)
        {
            GameObject point = new GameObject((i + 1).ToString());
            point.transform.SetParent(pathObj.transform);
            point.transform.position = points[i];
            point.AddComponent<PathPointMark>();
        }
        GameObject end = new GameObject("End");
        end.transform.SetParent(level.transform);
        end.transform.position = points[2];
        end.AddComponent<EndPointMark>().id = 9401;
        GameObject tower = new GameObject("Tower");
        tower.transform.SetParent(level.transform);
        tower.transform.position = new Vector3(500, 0, 200);
        tower.AddComponent<TowerMark>().id = 1;
        tower.AddComponent<BoxCollider>();
        level.AddComponent<BubblingMgr>();
        level.AddComponent<HpSliderMgr>();
        GameObject camera = new GameObject("Main Camera");
        scene.Add(camera);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        if (UIRoot.list.Count == 0)
        {
            new GameObject("UI Root").AddComponent<UIRoot>();
        }
        info.InitMark();

        // The main object's loaders and the audio manager.
        GameObject host = new GameObject("Main");
        scene.Add(host);
        host.AddComponent<AssetBundleLoader>();
        ResourceManager resources = host.AddComponent<ResourceManager>();
        resources.StartCoroutine(resources.LoadPackageVersion(null));
        resources.StartCoroutine(resources.LoadPersistentVersion(null));
        scene.Add(Object.Instantiate(Resources.Load("AudioMgr")));

        LevelManagerBattle manager = new GameObject("LevelManager").AddComponent<LevelManagerBattle>();
        scene.Add(manager.gameObject);
        Main.levelManager = manager;
        LoadingManager.GetInstance().FastLoad();
        for (int frame = 0; frame < 10 && LoadingManager.IsLoading(); frame++)
        {
            PlayerLoop.RunFrame(0.1f);
        }
        LevelManagerBattle.battlePanel.StartFight();
        for (int frame = 0; frame < 5 && LevelManagerBattle.GetMonsterList().Count == 0; frame++)
        {
            PlayerLoop.RunFrame(0.1f);
        }
        return manager;
    }

    static void RunUntilEnd()
    {
        for (int frame = 0; frame < 300 && !LevelManagerBattle.IsEnd(); frame++)
        {
            PlayerLoop.RunFrame(0.1f);
        }
    }

    // Job (LevelManagerBattle, from the loader's steps to WinLose): the one monster of the wave
    // walks the path into the end point, which loses its damage in hearts; the wave has ended with
    // every monster gone, so the manager reports a win with the hearts and resources left.
    [Fact]
    public void BattleRunsFromItsLevelDataToItsResult()
    {
        StartBattle(new MonsterTemplateVO { moveSpeed = 400, hp = 1000, attack = 10, damage = 3, range = 100 });
        Assert.Single(LevelManagerBattle.GetMonsterList());
        RunUntilEnd();

        Assert.True(LevelManagerBattle.IsEnd());
        Assert.True(LevelManagerBattle.isBattleWin);
        Assert.Equal(7, (int)EndPointAI.heart);
        // The report sent: the hearts left, the resources kept, the one monster and the time the
        // wave took (1800 units at 400 a second, in tenths of a second).
        Assert.Equal(7, WaveRecord.instance.ep);
        Assert.Equal(100, WaveRecord.instance.goldNum);
        Assert.Equal(1, WaveRecord.GetMonster(9101).monsterCount);
        Assert.InRange(WaveRecord.instance.warReportInfo.battleTime, 45, 60);
        Assert.Empty(LevelManagerBattle.GetMonsterList());
    }

    // Rule (WaveSpawn.UpdateWave, one spawn a frame): two entries falling due on the same frame end
    // the last wave at once; the one left queued still comes the next frame.
    [Fact]
    public void AQueuedSpawnOfTheLastWaveStillComesAfterTheWaveEnds()
    {
        group = "0,9101|0,9101";
        StartBattle(new MonsterTemplateVO { moveSpeed = 400, hp = 1000, range = 100 });
        PlayerLoop.RunFrame(0.1f);

        Assert.Equal(2, LevelManagerBattle.GetMonsterList().Count);
    }

    // Rule (InteractiveAI): an interactive object the level makes from its mark (InitAtt starts
    // its updates) is ready when the fight starts and goes off once a monster comes within its
    // cast range.
    [Fact]
    public void AnInteractiveObjectGoesOffWhenAMonsterComesInRange()
    {
        ServerReplies.Table<SceneInteractiveTemplateVODataCenter>(new SceneInteractiveTemplateVO { sceneID = 9601, castRange = 200, triggerTimes = 1, effectLastTime = 1000 });
        StartBattle(new MonsterTemplateVO { moveSpeed = 400, hp = 1000, range = 100 });
        GameObject obj = new GameObject("Interactive");
        scene.Add(obj);
        obj.transform.position = new Vector3(500, 0, 0);
        InteractiveAI ai = obj.AddComponent<InteractiveAI>();
        ai.Init(9601);
        ai.StartBattle();
        for (int frame = 0; frame < 40 && ai.curState == ActorStatus.TriggerReady; frame++)
        {
            PlayerLoop.RunFrame(0.1f);
        }

        Assert.Equal(ActorStatus.TriggerCast, ai.curState);
    }

    // Rule (EndPointAI.PlayOnHurt, MonsterAI.MoveOver): a monster that reaches the end takes its
    // damage off the hearts; hearts never go below 0, and the end point falling loses the battle.
    [Fact]
    public void MonsterReachingTheEndWithMoreDamageThanHeartsLosesTheBattle()
    {
        StartBattle(new MonsterTemplateVO { moveSpeed = 400, hp = 1000, damage = 15, range = 100 }, 10);
        RunUntilEnd();

        Assert.True(LevelManagerBattle.IsEnd());
        Assert.False(LevelManagerBattle.isBattleWin);
        Assert.Equal(0, (int)EndPointAI.heart);
        Assert.Equal(0, WaveRecord.instance.ep);
    }

    // A monster of the table put on path 1 at the given distance, as the wave puts it.
    static MonsterAI Spawn(int id, float pathDist)
    {
        Vector3 pos = PathfindingCenter.GetEnemyPathData(1).InterpPathByDistance(pathDist);
        return LevelManagerBattle.instance.CreateMonster(id, 1, pathDist, pos);
    }

    // Rules (ActorAIBase.CalculateAttackDamage, Hurt): a hit takes the attacker's attack off the
    // target's hp, never less than 1; a crit multiplies it by 1 + critDamage; a blocked hit keeps
    // the blockValue share and is then no crit; a hit that empties the hp kills, and a dead target
    // takes nothing.
    [Fact]
    public void NormalHitDamageFollowsCritBlockTheFloorOfOneAndDeath()
    {
        StartBattle(new MonsterTemplateVO { hp = 1000, attack = 100 }, 10,
            new MonsterTemplateVO { monsterID = 9102, hp = 1000 },
            new MonsterTemplateVO { monsterID = 9103, hp = 1000, attack = 100, crit = 10000, critDamage = 5000 },
            new MonsterTemplateVO { monsterID = 9104, hp = 1000, block = 10000, blockValue = 5000 },
            new MonsterTemplateVO { monsterID = 9105, hp = 150 });
        MonsterAI plain = (MonsterAI)LevelManagerBattle.GetMonsterList()[0];
        MonsterAI target = Spawn(9102, 100), critter = Spawn(9103, 200), blocker = Spawn(9104, 300), weak = Spawn(9105, 400);

        Assert.Equal(100, target.CalculateAttackDamage(plain, 0));
        Assert.Equal(900, (long)target.actorInfo.curHp);
        Assert.Equal(1, plain.CalculateAttackDamage(target, 0));
        Assert.Equal(150, target.CalculateAttackDamage(critter, 0));
        Assert.Equal(50, blocker.CalculateAttackDamage(critter, 0));

        Assert.Equal(150, weak.CalculateAttackDamage(critter, 0));
        Assert.Equal(0, (long)weak.actorInfo.curHp);
        Assert.Equal(ActorStatus.Die, weak.curState);
        Assert.Equal(0, weak.CalculateAttackDamage(critter, 0));
    }

    // Rules (BuffManager.AddBuff, BuffInfo.AddBuff/ProcessBuff/RestoreBuff): the same buff again
    // stacks onto its one instance up to the stack limit; a move-speed buff raises the speed by
    // its percent per stack while it lasts (amount triggers, interval apart) and the speed comes
    // back when it ends; a boss immune to the buff never takes it.
    [Fact]
    public void BuffStacksToItsLimitChangesItsAttributeWhileItLastsAndSparesImmuneBosses()
    {
        StartBattle(new MonsterTemplateVO { hp = 1000, moveSpeed = 100 }, 10, new MonsterTemplateVO { monsterID = 9102, hp = 1000, boss = 1 });
        ServerReplies.Table<SkillBuffTemplateVODataCenter>(new SkillBuffTemplateVO { buffId = 801, type = (int)BuffType.MoveSpeed, percentValue = 2500, interval = 500, amount = 2, stack = 2, bossImmune = 1 });
        MonsterAI monster = (MonsterAI)LevelManagerBattle.GetMonsterList()[0];
        MonsterAI boss = Spawn(9102, 100);
        SkillEffectAI source = new SkillEffectAI(SkillType.Normal, false) { buffId = 801, myActor = monster, reportSkill = new WarReportSkill() };
        for (int i = 0; i < 3; i++)
        {
            monster.buffManager.AddBuff(source);
        }
        boss.buffManager.AddBuff(source);

        Assert.Single(monster.buffManager.buffInfoList);
        Assert.Equal(2, monster.buffManager.HasBuff(801));
        Assert.Equal(0, boss.buffManager.HasBuff(801));
        PlayerLoop.RunFrame(0.1f);
        Assert.Equal(150f, monster.actorInfo.moveSpeed, 3);
        for (int frame = 0; frame < 10; frame++)
        {
            PlayerLoop.RunFrame(0.1f);
        }
        Assert.Equal(0, monster.buffManager.HasBuff(801));
        Assert.Equal(100f, monster.actorInfo.moveSpeed, 3);
    }

    // Rules (ActorAIBase.GetNewTarget, GetTargetPriority): an actor takes the attackable enemy of
    // highest priority inside its alert range: a taunting enemy first, then, for a ranged actor,
    // the monster furthest along its path; an enemy outside the alert range is never taken.
    [Fact]
    public void RangedActorTargetsTheTaunterThenTheMonsterFurthestAlong()
    {
        StartBattle(new MonsterTemplateVO { hp = 1000 }, 10,
            new MonsterTemplateVO { monsterID = 9102, hp = 1000, monsterType = 3, target = 3, warning = 600 },
            new MonsterTemplateVO { monsterID = 9103, hp = 1000, tauntPriority = 1 },
            new MonsterTemplateVO { monsterID = 9104, hp = 1000, tauntPriority = 5 });
        // The chooser, turned to the player's side, stands at the path's corner (1000, 0, 0).
        MonsterAI chooser = Spawn(9102, 1000);
        LevelManagerBattle.ChangeTeam(chooser, true);
        MonsterAI ahead = Spawn(9101, 1400);
        MonsterAI behind = Spawn(9101, 600);
        MonsterAI taunter = Spawn(9103, 500);
        Spawn(9104, 100);

        Assert.True(chooser.GetNewTarget());
        Assert.Same(taunter, chooser.attackTarget);

        LevelManagerBattle.DestroyMonster(taunter);
        chooser.RemoveAttackTarget();
        Assert.True(chooser.GetNewTarget());
        Assert.Same(ahead, chooser.attackTarget);
        Assert.NotSame(behind, chooser.attackTarget);
    }

    // A battle whose wave monster stands still at the path's start, with monsters 9103 at the
    // given path distances and, put in after them so they are up when it first acts, a monster
    // 9102 turned to the player's side at (1000, 0, 400) on the path's second leg, facing away
    // from the road, whose passive skill 7301 goes off (once in 5 s) as soon as its target row
    // finds what it needs, shooting bullets (effect 7401, 2000 units a second, 150 wide) that
    // hurt by 37 as the row tells.
    MonsterAI SkillShooter(SkillTargetTemplateVO target, params float[] othersAt)
    {
        target.targetId = 7201;
        target.castRange = (int)SkillRangeType.Circle;
        target.castRadius = 150;
        ServerReplies.Table<SkillTemplateVODataCenter>(new SkillTemplateVO { skillId = 7301, cooldown = 5000, triggerId1 = 7501, effectId = 7401, effectId1 = 7101, targetId1 = 7201 });
        ServerReplies.Table<SkillTriggerTemplateVODataCenter>(new SkillTriggerTemplateVO { triggerId = 7501, condition = (int)SkillTriggerConditions.AttackTime });
        ServerReplies.Table<SkillEffectTemplateVODataCenter>(new SkillEffectTemplateVO { effectId = 7101, type = (int)SkillEffectPoint.Damage, numberValue = 37, amount = 1 });
        ServerReplies.Table<SkillTargetTemplateVODataCenter>(target);
        ServerReplies.Table<SkillControlTemplateVODataCenter>(new SkillControlTemplateVO { skillId = 7301 });
        StartBattle(new MonsterTemplateVO { hp = 1000 }, 10, new MonsterTemplateVO { monsterID = 9102, hp = 1000, skill2 = 7301 },
            new MonsterTemplateVO { monsterID = 9103, hp = 1000 });
        ServerReplies.Table<EffectTemplateVODataCenter>(new EffectTemplateVO { effectID = 29, release = "siwang", bindRelease = "Ground", totalLen = 1000 },
            new EffectTemplateVO { effectID = 7401, release = "", flight = "feidan", bindFlight = "Ground", placement = "", flySpeed = 2000, totalLen = 3000 });
        foreach (float at in othersAt)
        {
            Spawn(9103, at);
        }
        MonsterAI shooter = Spawn(9102, 1400);
        LevelManagerBattle.ChangeTeam(shooter, true);
        shooter.transform.rotation = Quaternion.LookRotation(Vector3.left);
        return shooter;
    }

    // Rule (LevelManagerBattle.CreateSummon, SummonAI): a hero's summon on the road is a target
    // for a melee monster (it walks no path: the monster weighs it by plain distance), and its
    // death counts no enemy killed.
    [Fact]
    public void AMeleeMonsterFightsASummonWhoseDeathIsNoKill()
    {
        StartBattle(new MonsterTemplateVO { moveSpeed = 400, hp = 1000, attack = 50, range = 100, warning = 400, monsterType = (int)ActorType.MeleePhy, target = 3 }, 10,
            new MonsterTemplateVO { monsterID = 9102, hp = 1000 }, new MonsterTemplateVO { monsterID = 9103, hp = 40, taunt = 1 });
        MonsterAI summoner = Spawn(9102, 1400);
        LevelManagerBattle.ChangeTeam(summoner, true);
        LevelManagerBattle.instance.CreateSummon(new SkillEffectTemplateVO { attribute = 9103 }, new Vector3(500, 0, 0), summoner);
        SummonAI summon = (SummonAI)LevelManagerBattle.GetHeroList().Find(a => a is SummonAI);
        MonsterAI monster = (MonsterAI)LevelManagerBattle.GetMonsterList()[0];
        for (int frame = 0; frame < 10 && monster.attackTarget == null; frame++)
        {
            PlayerLoop.RunFrame(0.1f);
        }
        Assert.Same(summon, monster.attackTarget);

        summon.CalculateAttackDamage(monster, 0);
        for (int frame = 0; frame < 30 && summon.curState != ActorStatus.Disappear; frame++)
        {
            PlayerLoop.RunFrame(0.1f);
        }
        Assert.Equal(ActorStatus.Disappear, summon.curState);
        Assert.Equal(0, (int)LevelManagerBattle.instance.enemyKilledNum);
    }

    // Job (LevelManagerBattle.ChangeTeam, WinLose): an NPC of the player's side turned to the
    // enemy side stands in the monster list; the wave's monster breaking the end point still ends
    // the battle, which sends its report.
    [Fact]
    public void ABattleWithAnNpcTurnedToTheEnemySideEndsAndReports()
    {
        ServerReplies.Start();
        StartBattle(new MonsterTemplateVO { moveSpeed = 400, hp = 1000, damage = 15, range = 100 }, 10,
            new MonsterTemplateVO { monsterID = 9102, hp = 1000 });
        NpcMark mark = new GameObject("Npc").AddComponent<NpcMark>();
        scene.Add(mark.gameObject);
        mark.id = 9102;
        LevelManagerBattle.instance.CreateNpc(mark);
        LevelManagerBattle.ChangeTeam(LevelManagerBattle.GetHeroList().Find(a => a is NpcAI), true);
        RunUntilEnd();

        Assert.True(LevelManagerBattle.IsEnd());
        ServerReplies.Sent(NetMessageType.CG_War_Report);
    }

    // Rule (ActorAIBase.PlayAttackEffect, AttackFollowAI): an attack of fly type 5 fires one beam
    // per target; the beam hurts the target at once and again at each attack interval while the
    // attacker keeps that target.
    [Fact]
    public void ABeamHurtsItsTargetAtEachAttackIntervalWhileItIsKept()
    {
        StartBattle(new MonsterTemplateVO { hp = 1000 }, 10, new MonsterTemplateVO { monsterID = 9102, hp = 1000, attack = 30 });
        ServerReplies.Table<EffectTemplateVODataCenter>(new EffectTemplateVO { effectID = 29, release = "siwang", bindRelease = "Ground", totalLen = 1000 },
            new EffectTemplateVO { effectID = 7402, release = "", flight = "jiguang", bindFlight = "Ground", placement = "", flyType = 5 });
        MonsterAI target = (MonsterAI)LevelManagerBattle.GetMonsterList()[0];
        MonsterAI shooter = Spawn(9102, 1400);
        LevelManagerBattle.ChangeTeam(shooter, true);
        shooter.actorInfo.attackCd = 1f;
        shooter.SetAttackTarget(target);
        EffectController.PlayEffect(7402, shooter, EffectPlayType.FLIGHT).ShootBullet(shooter, target, null, 0);
        for (int frame = 0; frame < 25; frame++)
        {
            PlayerLoop.RunFrame(0.1f);
        }

        Assert.Equal(1000 - 3 * 30, (long)target.actorInfo.curHp);
    }

    // Rule (SkillEffectAI.UpdateFlyEffect): a skill shot with no special effect carries the skill
    // to its target and the skill's damage phase then hurts the target, once; the bullet itself
    // hurts nobody.
    [Fact]
    public void APlainSkillShotHurtsItsTargetOnce()
    {
        MonsterAI shooter = SkillShooter(new SkillTargetTemplateVO { targetType = (int)SkillTargetType.Target, castCenter = (int)SkillRangeCenter.target });
        MonsterAI target = (MonsterAI)LevelManagerBattle.GetMonsterList()[0];
        shooter.SetAttackTarget(target);
        for (int frame = 0; frame < 10; frame++)
        {
            PlayerLoop.RunFrame(0.1f);
        }

        Assert.Equal(1, shooter.skillAI.passiveSkill1.report.castCount);
        Assert.Equal(1000 - 37, (long)target.actorInfo.curHp);
    }

    // Rule (SkillEffectAI.ProcessMultiShot, EffectData.ShootBullet): a multi-shot's bullets leave
    // along the shooter's facing turned by their angles (3 shots over 180 degrees: -90, 0, 90, so
    // two fly along the road both ways), each hurting the first enemy on its way; the wave's
    // monster at the path's start is on none of them.
    [Fact]
    public void AMultiShotsBulletsFlyApartAlongTheirAngles()
    {
        MonsterAI shooter = SkillShooter(new SkillTargetTemplateVO { targetType = (int)SkillTargetType.NoTarget, castCenter = (int)SkillRangeCenter.mine,
            specialEffect = (int)SkillSpecialEffect.MultiShot, targetNum = 3, castAngle = 180 }, 1100, 1700);
        List<ActorAIBase> monsters = LevelManagerBattle.GetMonsterList();
        ActorAIBase start = monsters[0], before = monsters[1], after = monsters[2];
        for (int frame = 0; frame < 10; frame++)
        {
            PlayerLoop.RunFrame(0.1f);
        }

        Assert.Equal(1000 - 37, (long)before.actorInfo.curHp);
        Assert.Equal(1000 - 37, (long)after.actorInfo.curHp);
        Assert.Equal(1000, (long)start.actorInfo.curHp);
    }

    // Rule (MonsterAI.MoveOver): a monster escaping into the end point takes its damage off the
    // hearts once and is gone, also when its exit effect (29) has no row to play.
    [Fact]
    public void AMonsterEscapingWithoutItsExitEffectTakesItsDamageOnce()
    {
        StartBattle(new MonsterTemplateVO { moveSpeed = 400, hp = 1000, damage = 3, range = 100 });
        ServerReplies.Table<EffectTemplateVODataCenter>();
        RunUntilEnd();

        Assert.True(LevelManagerBattle.isBattleWin);
        Assert.Equal(7, (int)EndPointAI.heart);
    }

    // Rule (SkillEffectAI.CheckInRange): a sector's castAngle is its width in degrees about the
    // caster's facing: the sector hurts the enemy in front and spares the one behind, both within
    // its radius (the caster, turned to face back along the road, stands between them).
    [Fact]
    public void ASectorSkillHurtsTheEnemyInFrontAndSparesTheOneBehind()
    {
        SkillTargetTemplateVO sector = new SkillTargetTemplateVO { targetType = (int)SkillTargetType.EnemyAll, castCenter = (int)SkillRangeCenter.mine };
        MonsterAI shooter = SkillShooter(sector, 1100, 1700);
        sector.castRange = (int)SkillRangeType.Sector;
        sector.castRadius = 400;
        sector.castAngle = 90;
        shooter.transform.rotation = Quaternion.LookRotation(Vector3.back);
        List<ActorAIBase> monsters = LevelManagerBattle.GetMonsterList();
        for (int frame = 0; frame < 10; frame++)
        {
            PlayerLoop.RunFrame(0.1f);
        }

        Assert.Equal(1000 - 37, (long)monsters[1].actorInfo.curHp);
        Assert.Equal(1000, (long)monsters[2].actorInfo.curHp);
    }

    // Rule (BuffManager.RemoveBuff): a cleanse listing several buffs removes and counts those the
    // actor carries, though it lacks the others.
    [Fact]
    public void ACleanseListingABuffTheActorLacksRemovesTheOneItCarries()
    {
        StartBattle(new MonsterTemplateVO { hp = 1000, moveSpeed = 100 });
        ServerReplies.Table<SkillBuffTemplateVODataCenter>(new SkillBuffTemplateVO { buffId = 801, type = (int)BuffType.MoveSpeed, percentValue = 2500, interval = 500, amount = 10, stack = 1 });
        MonsterAI monster = (MonsterAI)LevelManagerBattle.GetMonsterList()[0];
        monster.buffManager.AddBuff(new SkillEffectAI(SkillType.Normal, false) { buffId = 801, myActor = monster, reportSkill = new WarReportSkill() });
        PlayerLoop.RunFrame(0.1f);

        Assert.Equal(1, monster.buffManager.RemoveBuff(new[] { 801, 802 }, true));
        Assert.Equal(0, monster.buffManager.HasBuff(801));
        Assert.Equal(100f, monster.actorInfo.moveSpeed, 3);
    }

    // Rule (ActorAIBase.SetInvisible, BuffInfo's banish): a unit of the player's side that a
    // banish hid goes back to its own side's layer, not the enemy's, when the banish ends.
    [Fact]
    public void ABanishedSummonComesBackOnTheHeroLayer()
    {
        StartBattle(new MonsterTemplateVO { hp = 1000 }, 10, new MonsterTemplateVO { monsterID = 9102, hp = 1000 }, new MonsterTemplateVO { monsterID = 9103, hp = 1000 });
        ServerReplies.Table<SkillBuffTemplateVODataCenter>(new SkillBuffTemplateVO { buffId = 802, type = (int)BuffType.Banish, interval = 500, amount = 1, stack = 1 });
        MonsterAI summoner = Spawn(9102, 1400);
        LevelManagerBattle.ChangeTeam(summoner, true);
        LevelManagerBattle.instance.CreateSummon(new SkillEffectTemplateVO { attribute = 9103 }, new Vector3(500, 0, 0), summoner);
        SummonAI summon = (SummonAI)LevelManagerBattle.GetHeroList().Find(a => a is SummonAI);
        summon.buffManager.AddBuff(new SkillEffectAI(SkillType.Normal, false) { buffId = 802, myActor = summoner, reportSkill = new WarReportSkill() });
        PlayerLoop.RunFrame(0.1f);
        Assert.Equal(LayerMask.NameToLayer("Invisible"), summon.gameObject.layer);
        for (int frame = 0; frame < 10; frame++)
        {
            PlayerLoop.RunFrame(0.1f);
        }

        Assert.Equal(0, summon.buffManager.HasBuff(802));
        Assert.Equal(LayerMask.NameToLayer("Hero"), summon.gameObject.layer);
    }

    // Job (UIBattleHeroList, UIBattlePanel.OnItemClick, ChangeHeroSkillUI, BattleUISkillCtrl): the
    // line-up's hero, sent from its slot of the hero list to the tower tapped in the fight, leaves
    // the list and gets its name tag and its skill button on the battle panel's skill bar; dragging
    // the button casts the hero's active skill, which the war report counts.
    [Fact]
    public void AHeroSentInTheFightShowsItsSkillButtonWhichCastsTheSkill()
    {
        ServerReplies.Start();
        // A hero with no artifact: no artifact model to load beside its own.
        ArtifactDataCenter.RemoveAllDatas();
        ServerReplies.Table<HeroTemplateVODataCenter>(new HeroTemplateVO { heroID = 101, nameType = "hero_101", model = 9501 });
        FeatureHeroTests.HeroListReply(new HeroAttributeBean { key = 5001, heroId = 101, hp = 500, finishFateIds = "" });
        GC_Arena_Embattle_Hero_Msg formation = new GC_Arena_Embattle_Hero_Msg();
        formation.arenaEmbattleList.Add(new ArenaEmbattleInfo { heroKey = 5001, heroId = 101 });
        ArenaDataCenter.OnMyFormationDataReceived(formation);
        ServerReplies.Table<HeroSkillTemplateVODataCenter>(new HeroSkillTemplateVO { heroID = 101, skill1 = 7001 });
        ServerReplies.Table<SkillTemplateVODataCenter>(new SkillTemplateVO { skillId = 7001, cooldown = 5000, effectId1 = 7101, targetId1 = 7201 });
        ServerReplies.Table<SkillEffectTemplateVODataCenter>(new SkillEffectTemplateVO { effectId = 7101 });
        ServerReplies.Table<SkillTargetTemplateVODataCenter>(new SkillTargetTemplateVO { targetId = 7201 });
        ServerReplies.Table<SkillControlTemplateVODataCenter>(new SkillControlTemplateVO { skillId = 7001 });
        // The player's own hero, which the battle lists from the line-up.
        long roleKey = RoleDataCenter.roleInfoData.roleInfoBean.roleKey;
        RoleDataCenter.roleInfoData.roleInfoBean.roleKey = 77;
        StartBattle(new MonsterTemplateVO { moveSpeed = 10, hp = 1000, range = 100 });
        // The cast's screen effect (17) beside the level's death effect.
        ServerReplies.Table<EffectTemplateVODataCenter>(new EffectTemplateVO { effectID = 29, release = "siwang", bindRelease = "Ground", totalLen = 1000 },
            new EffectTemplateVO { effectID = 17, release = "jineng", bindRelease = "Ground", totalLen = 1000 });
        // The UI camera the hero's name tag and the operation menu follow the hero through (the
        // first scene's, under Main).
        GameObject uiCamera = new GameObject("UI Camera");
        scene.Add(uiCamera);
        uiCamera.AddComponent<Camera>();
        uiCamera.AddComponent<UICamera>();
        TowerCtrl tower = LevelManagerBattle.towerCtrlList[0];
        try
        {
            // Taps: the empty tower, then the hero's slot in the hero list it shows.
            tower.OnMouseClickEvent();
            PlayerLoop.RunFrame(0.1f);
            UIHeroTowerOnItem slot = LevelManagerBattle.battlePanel.heroList.heroGrid.GetComponentInChildren<UIHeroTowerOnItem>();
            UICamera.Click(slot.gameObject);
            Assert.False(slot.gameObject.activeSelf);
            // The panel brings the skill bar back on its next frame.
            PlayerLoop.RunFrame(0.1f);
            for (int frame = 0; frame < 10 && !tower.myHero.isInited; frame++)
            {
                PlayerLoop.RunFrame(0.1f);
            }

            BattleUISkillCtrl button = LevelManagerBattle.battlePanel.skillTable[0];
            Assert.True(button.gameObject.activeInHierarchy);
            Assert.Equal(BattleUISkillCtrl.CAST_STATE_OK, button.castState);
            UICamera.Drag(button.gameObject, new Vector2(0, 200));

            Assert.Equal(1, WaveRecord.instance.warReportUser.ds);
        }
        finally
        {
            // The hero and its skill rows go: the hero screens read hero 101's too.
            RoleDataCenter.roleInfoData.roleInfoBean.roleKey = roleKey;
            ArenaDataCenter.RemoveAllDatas();
            HeroDataCenter.Clear();
            ServerReplies.Table<HeroTemplateVODataCenter>();
            ServerReplies.Table<HeroSkillTemplateVODataCenter>();
            ServerReplies.Table<SkillTemplateVODataCenter>();
        }
    }
}
