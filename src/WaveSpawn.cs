/*
 * Parses a level's wave string into a timeline of monster groups and spawns them as the battle
 * clock advances. InitWaveMonsters splits the string on '~' into big waves. Each big wave is
 * either an interval (a lone number of milliseconds) or a set of '|'-separated groups whose
 * monster lists come from BattleGroupVO templates. Reset rewinds all spawn state. UpdateWave adds
 * elapsed milliseconds, lets UpdateBigWave release due monsters, moves on through NextWave when a
 * big wave ends, and in one-per-frame mode creates at most one queued monster per call.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 从配置表BattleGroupVO中读取、分解怪物的物件
/// </summary>
public class GroupMonster
{
    /// <summary>
    /// Already includes the sub-wave's begin offset added in GenerateGroupMonster.
    /// </summary>
    public int beginTime; //第一只怪开始出现的时间
    public int endTime; //最后一只怪开始出现的时间
    public int interval; //两只怪物最小间隔
    public int groupID; //怪物组
    public int pathID; //行走路径
    public int pathPercent; //路径百分比
    public List<int> pathIDs; //所有可行走路径(pathID随机选择）
    public int monsterID; //怪物ID
    public int count; //怪物数量
    /// <summary>
    /// Passed unchanged to CreateMonster.
    /// </summary>
    public int birthTime; //出生时间点

    //动时用
    public bool spawned; //是否已经生成
    /// <summary>
    /// Starts at beginTime on Reset and grows by interval after each release.
    /// </summary>
    public int spawnTime; //下一只怪的生成时间
    public int spawnedCount; //已生成的数量
}

/// <summary>
/// 每波怪
/// </summary>
public class WaveMonster
{
    /// <summary>
    /// For a monster wave this is the largest group endTime; for an interval wave it is the lone
    /// configured number.
    /// </summary>
    public int duration; // 波的总时长(毫秒)
    public bool isInterval; // 是否间歇
    public int count; // 怪数量
    /// <summary>
    /// UpdateBigWave ends the wave as soon as this reaches count.
    /// </summary>
    public int spawnedCount; // 已生成的怪计数

    public List<int> pathIDs = new List<int>(); //所有路径ID（包含BattleGroupVO表中所有怪的pathID）
    public List<GroupMonster> groupMonsters = new List<GroupMonster>(); // 组怪列表
}

/// <summary>
/// 生成波怪(波：多组怪的集合)
/// </summary>
public class WaveSpawn
{
    public bool isCompleted = false;
    /// <summary>
    /// Sum of every parsed wave's duration, including interval entries that InitWaveMonsters later
    /// drops from the end.
    /// </summary>
    public int totalSpawnTime = 0;
    /// <summary>
    /// Added to in GenerateGroupMonster for each parsed group, even when a later part of the same
    /// sub-wave fails.
    /// </summary>
    public int totalSpawnCount = 0;
    /// <summary>
    /// Recomputed on each UpdateBigWave call as the number of fully released groups in the current
    /// big wave.
    /// </summary>
    public int totalSpawned = 0;
    public int totalScoreMonster = 0; // 包含的计分怪物归一化分值
    /// <summary>
    /// Keys already sent by CheckSendPoint in this level, so each wave is logged once.
    /// </summary>
    public List<int> curryWaveSendLogIDs = new List<int>();

    private LevelManagerBattle levelManager;
    private List<WaveMonster> waveMonsters = new List<WaveMonster>(); // 波列表
    /// <summary>
    /// Distinct monster IDs in first-seen order; waveMonsterCount holds the total count per ID.
    /// </summary>
    private List<int> waveMonsterIDs = new List<int>();
    private Dictionary<int, int> waveMonsterCount = new Dictionary<int, int>();
    /// <summary>
    /// Displayed wave number, advanced only on monster waves; waveCount is the number of monster
    /// waves.
    /// </summary>
    private int waveIndex = 0;
    private int waveCount = 0;

    /// <summary>
    /// bigWaveIndex indexes waveMonsters, interval entries included. bigWaveTimer counts
    /// milliseconds since that entry began.
    /// </summary>
    private int bigWaveIndex = 0;
    private int bigWaveTimer = 0;
    private char[] waveSeparators = new char[] { '~' };
    private char[] groupSeparators = new char[] { '|' };
    private char[] paramSeparators = new char[] { ',' };

    /// <summary>
    /// Holds released groups that wait to be created one per UpdateWave call.
    /// </summary>
    private Queue<GroupMonster> createMonsterQue;

    /// <summary>
    /// InitWaveMonsters must run before Reset, because Reset walks waveMonsters. Zeroing
    /// totalScoreMonster makes GetTotalScoreMonster recompute.
    /// </summary>
    public void Init(LevelManagerBattle manager, string waveData)
    {
        createMonsterQue = new Queue<GroupMonster>();
        levelManager = manager;
        InitWaveMonsters(waveData);
        totalScoreMonster = 0;
        Reset();
    }

    public void Reset()
    {
        isCompleted = false;
        totalSpawned = 0;
        bigWaveIndex = 0;
        bigWaveTimer = 0;
        waveIndex = 0;
        BattleInfo.RefreshWave();

        for (int i = 0; i < waveMonsters.Count; i++)
        {
            WaveMonster bigWave = waveMonsters[i];
            bigWave.spawnedCount = 0;
            List<GroupMonster> list = bigWave.groupMonsters;
            for (int j = 0; j < list.Count; j++)
            {
                GroupMonster groupMonster = list[j];
                groupMonster.spawned = false;
                groupMonster.spawnTime = groupMonster.beginTime;
                groupMonster.spawnedCount = 0;
            }
        }
    }

    /// <summary>
    /// The cached value is used only when it is positive, so a level with no scoring monsters is
    /// recomputed on every call. A group of 4 monsters with score 5 adds 20.
    /// </summary>
    public int GetTotalScoreMonster()
    {
        if (totalScoreMonster > 0)
        {
            return totalScoreMonster;
        }
        totalScoreMonster = 0;
        for (int i = 0; i < waveMonsters.Count; i++)
        {
            WaveMonster bigWave = waveMonsters[i];
            List<GroupMonster> list = bigWave.groupMonsters;
            for (int j = 0; j < list.Count; j++)
            {
                GroupMonster groupMonster = list[j];
                MonsterTemplateVO templateVO = MonsterTemplateVODataCenter.GetTemplateVO(groupMonster.monsterID, true);
                if (templateVO != null)
                {
                	    if(templateVO.score > 0){
                	    	totalScoreMonster += groupMonster.count*templateVO.score;
                	    }
                	
                }
            }
        }
        return totalScoreMonster;
    }

    /// <summary>
    /// For example, "2/5" during the second of five monster waves.
    /// </summary>
    public string GetWaveInfo()
    {
        return string.Format("{0}/{1}", waveIndex, waveCount);
    }

    /// <summary>
    /// Requires at least one parsed wave. With a zero delta and the strict time test in
    /// UpdateBigWave, a group beginning at 0 is not released on this call.
    /// </summary>
    public void StartLevel(bool onePerFrame = true)
    {
    	 curryWaveSendLogIDs.Clear();
        if (UIBattleDynamicPanel.instance != null && Main.waveID != 100001)//引导阶段不显示
        {
            UIBattleDynamicPanel.instance.ShowSpawnEnemy(waveMonsters[0].pathIDs);
        }
        UpdateWave(0, onePerFrame);
    }

    public void InitEndPointSpawn()
    {
        if (UIBattleDynamicPanel.instance != null)
        {
            UIBattleDynamicPanel.instance.ShowSpawnEnemy(waveMonsters[0].pathIDs);
        }
    }

    /// <summary>
    /// Sets the wave number to 1 outright rather than incrementing it.
    /// </summary>
    public void StartWave()
    {
        waveIndex = 1;
        BattleInfo.RefreshWave();
    }

    /// <summary>
    /// Clearing the queue drops monsters that were released but not yet created.
    /// </summary>
    public void StopWave()
    {
        isCompleted = true;
        if (createMonsterQue != null)
        {
            createMonsterQue.Clear();
        }
    }

    /// <summary>
    /// After natural completion, calls still drain the queue one monster at a time. Seconds are
    /// truncated to whole milliseconds, so a delta of 0.0166 s adds 16.
    /// </summary>
    public void UpdateWave(float deltaTime, bool onePerFrame = true)
    {
        if (isCompleted)
        {
            if (createMonsterQue != null && createMonsterQue.Count > 0)
            {
                SpawnEnemy(createMonsterQue.Dequeue());
            }
            return;
        }
        bigWaveTimer += (int) (deltaTime*1000);
        // At most one big wave advances per call.
        if (bigWaveIndex < waveMonsters.Count && UpdateBigWave(waveMonsters[bigWaveIndex], onePerFrame))
        {
            NextWave();
        }
        // Creates only one queued monster per call, however many UpdateBigWave enqueued.
        if (createMonsterQue != null && createMonsterQue.Count > 0)
        {
            var groupMon = createMonsterQue.Dequeue();
            SpawnEnemy(groupMon);
        }
    }

    /// <summary>
    /// Entering an interval with a positive duration and a following wave shows that wave's paths;
    /// otherwise the countdown is hidden. Only monster waves raise waveIndex, so for monster,
    /// interval, monster the number shown goes from 1 to 2 only when the second monster wave
    /// starts.
    /// </summary>
    private void NextWave()
    {
        bigWaveIndex++;
        bigWaveTimer = 0;
        if (bigWaveIndex >= waveMonsters.Count)
        {
            isCompleted = true;
            return;
        }
        if (waveMonsters[bigWaveIndex].isInterval)
        {
            if (UIBattleDynamicPanel.instance != null)
            {
                if (waveMonsters[bigWaveIndex].duration > 0 //间歇时间
                    && bigWaveIndex + 1 < waveMonsters.Count //下一波不是间歇,还存在
                    && Main.waveID != 100001
                    )
                {
                    UIBattleDynamicPanel.instance.ShowSpawnEnemy(waveMonsters[bigWaveIndex + 1].pathIDs);
                }
                else
                {
                    UIBattleDynamicPanel.instance.HideSpawnCD();
                }
            }
        }
        else
        {
            //是怪
            if (UIBattleDynamicPanel.instance != null)
            {
                UIBattleDynamicPanel.instance.HideSpawnCD();
            }
            waveIndex++;
        }
        BattleInfo.RefreshWave();
    }

    /// <summary>
    /// Skips the current interval and returns the milliseconds it still had. For example, duration
    /// 10000 with 3500 elapsed returns 6500. On a monster wave it does nothing and returns 0.
    /// </summary>
    public int SpawnNow()
    {
        int timer = 0;
        if (bigWaveIndex < waveMonsters.Count)
        {
            var wave = waveMonsters[bigWaveIndex];
            if (wave.isInterval)
            {
                if (wave.duration > 0)
                {
                    timer = wave.duration - bigWaveTimer;
                    if (timer < 0)
                    {
                        timer = 0;
                    }
                }
                NextWave();
            }
        }
        else
        {
            Debug.LogWarning("No more monsters can spawn.");
        }
        return timer;
    }

    /// <summary>
    /// An interval with duration 0 never ends by time; only SpawnNow moves past it. In a monster
    /// wave, each group releases at most one monster per call once the timer strictly passes its
    /// spawnTime. For example, beginTime 1000, count 3 and interval 500 release after 1000, 1500
    /// and 2000 ms.
    /// </summary>
    private bool UpdateBigWave(WaveMonster bigWave, bool onePerFrame = true)
    {
        if (bigWave.isInterval)
        {
            if (bigWave.duration == 0)
            {
                return false;
            }
            if (UIBattleDynamicPanel.instance != null && Main.waveID != 100001)//引导阶段不显示
            {
                UIBattleDynamicPanel.instance.ShowSpawnCD(bigWaveTimer, bigWave.duration);
            }
            return bigWaveTimer >= bigWave.duration;
        }
        totalSpawned = 0;
        List<GroupMonster> list = bigWave.groupMonsters;
        for (int i = 0; i < list.Count; i++)
        {
            GroupMonster groupMon = list[i];
            if (groupMon.spawned)
            {
                totalSpawned++;
                continue;
            }
            if (bigWaveTimer > groupMon.spawnTime)
            {
                bigWave.spawnedCount++;
                groupMon.spawnedCount++;
                if (groupMon.spawnedCount >= groupMon.count)
                {
                    groupMon.spawned = true;
                }
                else
                {
                    groupMon.spawnTime += groupMon.interval;
                }
                if(onePerFrame){
                	createMonsterQue.Enqueue(groupMon);
                }else{
                	SpawnEnemy(groupMon);
                }
                // Returns as soon as the wave total is reached, even partway through the group
                // list.
                if (bigWave.spawnedCount >= bigWave.count)
                {
                    return true;
                }
            }
        }
        return false;
    }


    /* 生成一组怪物 */

    private void SpawnEnemy(GroupMonster groupMon)
    {
        // Groups from random templates pick one of their shared pathIDs on every spawn; others use
        // their fixed pathID.
        if (levelManager == null)
        {
            return;
        }
        int pID = groupMon.pathID;
        if (groupMon.pathIDs != null && groupMon.pathIDs.Count > 0)
        {
            int index = Random.Range(0, groupMon.pathIDs.Count);
            pID = groupMon.pathIDs[index];
        }
        if (groupMon.pathPercent == 0)
        {
            levelManager.CreateMonster(groupMon.monsterID, pID, 0, Vector3.zero, groupMon.birthTime);
        }
        else
        {
            PathMark pathMark = PathfindingCenter.GetEnemyPathData(pID);
            // pathPercent is in hundredths of a percent. For example, 2500 on a path of length 40
            // gives 40 × 2500 × 0.0001 = 10 units along it.
            float dist = pathMark.pathLength*groupMon.pathPercent*0.0001f;
            Vector3 pos = pathMark.InterpPathByDistance(dist);
            levelManager.CreateMonster(groupMon.monsterID, pID, dist, pos, groupMon.birthTime);
        }

        CheckSendPoint();
        
    }
    private void CheckSendPoint(){
    	// The key is waveID*100+waveIndex, so wave 10203 at index 2 gives 1020302. It is sent
    	// once, and only for wave 100001 or waves up to 10205.
    	if(!curryWaveSendLogIDs.Contains(Main.waveID*100+waveIndex)){
    		
    		if(Main.waveID == 100001 || Main.waveID<=10205){
    			BeginnersGuideLogic.SendMinoLorLogCreateMonster(Main.waveID*100+waveIndex);
    			curryWaveSendLogIDs.Add(Main.waveID*100+waveIndex);
    		}
    	}
    	
    }


    /// <summary>
    /// waveCount counts only non-interval entries. Trailing interval entries are then removed so
    /// the level completes after its last monster wave. For example, "0,7|0,8~5000" keeps one wave,
    /// while totalSpawnTime still includes the 5000.
    /// </summary>
    public void InitWaveMonsters(string waveData)
    {
        waveMonsterCount.Clear();
        waveMonsterIDs.Clear();
        waveMonsters.Clear();

        totalSpawnTime = 0;
        totalSpawnCount = 0;
        waveCount = 0;
        var waves = waveData.Split(waveSeparators, System.StringSplitOptions.RemoveEmptyEntries);
        WaveMonster lastWave = null;
        for (int i = 0; i < waves.Length; i++)
        {
            lastWave = GenerateWaveMonster(waves[i]);
            waveMonsters.Add(lastWave);
            totalSpawnTime += lastWave.duration;
            if (!lastWave.isInterval)
            {
                waveCount++;
            }
        }
        while (lastWave != null && lastWave.isInterval)
        {
            waveMonsters.Remove(lastWave);
            if (waveMonsters.Count > 0)
            {
                lastWave = waveMonsters[waveMonsters.Count - 1];
            }
            else
            {
                break;
            }
        }
    }


    /* 生成波怪物 */

    public WaveMonster GenerateWaveMonster(string content)
    {
        // A lone group holding just one number becomes an interval. A lone group that fails is not
        // logged, unlike a failing group among several.
        WaveMonster wave = new WaveMonster();
        wave.duration = 0;
        wave.count = 0;
        wave.isInterval = false;
        var groups = content.Split(groupSeparators, System.StringSplitOptions.RemoveEmptyEntries);
        if (groups.Length == 1)
        {
            GenerateSubWaveMonster(wave, groups[0], true);
        }
        else
        {
            for (int i = 0; i < groups.Length; i++)
            {
                if (!GenerateSubWaveMonster(wave, groups[i]))
                {
                    Debug.LogError("GenerateSubWaveMonster Error: content=" + content + " in pos=" + i);
                }
            }
        }
        return wave;
    }

    public bool GenerateSubWaveMonster(WaveMonster wave, string content, bool isSingle = false)
    {
        // Expected format is beginTime,groupID,path,path,...; with fewer than two numbers the
        // group is rejected unless it is a lone interval.
        List<int> intParams = MUtils.SplitToIntList(content, paramSeparators);
        if (intParams.Count < 2)
        {
            if (isSingle && intParams.Count == 1)
            {
                wave.isInterval = true;
                wave.duration = intParams[0];
            }
            return false;
        }
        int beginTime = int.Parse(intParams[0].ToString());
        int groupID = int.Parse(intParams[1].ToString());
        BattleGroupVO templateVO = BattleGroupVODataCenter.GetTemplateVO(groupID, true);
        if (templateVO == null)
        {
            return false;
        }
        // What remains are only the path IDs.
        intParams.RemoveRange(0, 2);
        // With random == 1, every monster comes from monster1 and each spawn picks among all
        // listed paths. Otherwise the j-th path gets template list j+1. More than six paths fails,
        // and groups added before a failure stay in the wave.
        if (templateVO.random == 1)
        {
            if (!GeneratePathMonster(wave, templateVO.monster1, beginTime, groupID, 0, intParams))
            {
                return false;
            }
            for (int i = 0; i < intParams.Count; i++)
            {
                if (!wave.pathIDs.Contains(intParams[i]))
                {
                    wave.pathIDs.Add(intParams[i]);
                }
            }
        }
        else
        {
            for (int j = 0; j < intParams.Count; j++)
            {
                switch (j)
                {
                    case 0:
                        content = templateVO.monster1;
                        break;
                    case 1:
                        content = templateVO.monster2;
                        break;
                    case 2:
                        content = templateVO.monster3;
                        break;
                    case 3:
                        content = templateVO.monster4;
                        break;
                    case 4:
                        content = templateVO.monster5;
                        break;
                    case 5:
                        content = templateVO.monster6;
                        break;
                    default:
                        return false;
                }
                if (!GeneratePathMonster(wave, content, beginTime, groupID, intParams[j], null))
                {
                    return false;
                }
                if (!wave.pathIDs.Contains(intParams[j]))
                {
                    wave.pathIDs.Add(intParams[j]);
                }
            }
        }
        return true;
    }


    /* 生成某路径动态配置参数 */

    public bool GeneratePathMonster(WaveMonster wave, string content, int beginTime, int groupID, int pathID,
        List<int> pathIDs)
    {
        // Each '|'-separated entry becomes a group. The wave's duration is raised to the latest
        // endTime and the group counts are added to its count.
        var groups = content.Split(groupSeparators, System.StringSplitOptions.RemoveEmptyEntries);
        if (groups.Length == 0)
        {
            return false;
        }
        for (int i = 0; i < groups.Length; i++)
        {
            GroupMonster groupMonster = GenerateGroupMonster(groups[i], beginTime);
            if (groupMonster == null)
            {
                return false;
            }
            groupMonster.groupID = groupID;
            groupMonster.pathID = pathID;
            // All groups from one random sub-wave share this same list object.
            groupMonster.pathIDs = pathIDs;
            if (wave.duration < groupMonster.endTime)
            {
                wave.duration = groupMonster.endTime;
            }
            wave.count += groupMonster.count;
            wave.groupMonsters.Add(groupMonster);
        }
        return true;
    }


    /* 生成组怪物，输入content的格式为“内容,内容,...” */

    public GroupMonster GenerateGroupMonster(string content, int beginTime)
    {
        // Format is offset,monsterID[,count,interval[,pathPercent[,birthTime]]]. Exactly three
        // numbers means the third is ignored and count is 1. For example, "500,2001,4,300" with
        // beginTime 1000 gives begin 1500 and endTime 1500 + 3 × 300 = 2400.
        List<int> paramList = MUtils.SplitToIntList(content, paramSeparators);
        if (paramList.Count < 2)
        {
            return null;
        }
        GroupMonster groupMonster = new GroupMonster();
        groupMonster.beginTime = paramList[0] + beginTime;
        groupMonster.monsterID = paramList[1];
        if (paramList.Count > 3)
        {
            groupMonster.count = paramList[2];
            groupMonster.interval = paramList[3];
            if (paramList.Count > 4)
            {
                groupMonster.pathPercent = paramList[4];
                // Valid values are 0–9999; anything else falls back to spawning at the path start.
                if (groupMonster.pathPercent < 0 || groupMonster.pathPercent >= 10000)
                {
                    groupMonster.pathPercent = 0;
                    Debug.LogError("Wrong Path Percent in " + content + " of BattleGroupVO");
                }
                if (paramList.Count > 5)
                {
                    groupMonster.birthTime = paramList[5];
                }
            }
        }
        else
        {
            groupMonster.count = 1;
            groupMonster.interval = 0;
        }
        totalSpawnCount += groupMonster.count;
        groupMonster.endTime = groupMonster.beginTime + (groupMonster.count - 1)*groupMonster.interval;
        AddMonsterID(groupMonster.monsterID, groupMonster.count);
        return groupMonster;
    }

    /// <summary>
    /// Adds count to the per-ID total and appends the ID once, keeping first-seen order.
    /// </summary>
    private void AddMonsterID(int newID, int count)
    {
        if (!waveMonsterCount.ContainsKey(newID))
        {
            waveMonsterCount.Add(newID, 0);
        }
        waveMonsterCount[newID] += count;
        for (int i = 0; i < waveMonsterIDs.Count; i++)
        {
            if (newID == waveMonsterIDs[i])
            {
                return;
            }
        }
        waveMonsterIDs.Add(newID);
    }

    /// <summary>
    /// Returns the list itself, so changes made by a caller affect this spawner.
    /// </summary>
    public List<int> GetMonsterIDs()
    {
        return waveMonsterIDs;
    }

    /// <summary>
    /// An ID that never appeared gives 0.
    /// </summary>
    public int GetMonsterCount(int id)
    {
        if (!waveMonsterCount.ContainsKey(id))
        {
            return 0;
        }
        return waveMonsterCount[id];
    }
}
