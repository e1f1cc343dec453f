/*
 * Tests the static data index two ways: a load of the shipped bundle through AssetBundleLoader,
 * and hand-built tables handed to StaticDataCenter.InitDataMap. Table builds an uninitialised data
 * center on a named GameObject. The InitDataMap helper installs a new StaticDataCenterMgr holding
 * those objects before indexing them. Error logs caught through Application.logMessageReceived
 * fill errors, which some tests search for the message a bad entry produces.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Job: the static data tables load at start and answer lookups; InitDataMap's indexes.
[Collection("Game")]
public class StaticDataTests : System.IDisposable
{
    /// <summary>
    /// Only Error-level messages go in; xUnit builds a new instance for each test, so the list
    /// holds just this test's logs.
    /// </summary>
    readonly List<string> errors = new List<string>();

    public StaticDataTests()
    {
        Application.logMessageReceived += OnLog;
    }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
    }

    void OnLog(string condition, string stackTrace, LogType type)
    {
        if (type == LogType.Error)
        {
            errors.Add(condition);
        }
    }

    /// <summary>
    /// Init is not called here; the tests rely on InitDataMap to make these rows answer lookups.
    /// </summary>
    static GameObject Table<T>(string name, params object[] rows) where T : StaticDataCenterBase
    {
        GameObject go = new GameObject(name);
        object[] array = go.AddComponent<T>().CreateArray(rows.Length);
        rows.CopyTo(array, 0);
        return go;
    }

    static void InitDataMap(params GameObject[] tables)
    {
        GameObject root = new GameObject("StaticDataCenter");
        // The list is taken as given, null entries included, which lets a test pass a missing
        // table.
        root.AddComponent<StaticDataCenterMgr>().dataCenterList = new List<GameObject>(tables);
        // Set before StaticDataCenter.InitDataMap, which reads the tables through this instance.
        StaticDataCenterMgr._instance = root.GetComponent<StaticDataCenterMgr>();
        StaticDataCenter.InitDataMap();
    }

    [Fact]
    public void ShippedTablesLoadAtStartAndAnswerLookups()
    {
        Application.streamingAssetsPath = Path.Combine(StartTests.RepoRoot(), "Assets", "StreamingAssets");
        DownloadManager manager = new GameObject("DownloadManager").AddComponent<DownloadManager>();
        // Its Start would run the whole start sequence; here only the table load is driven, with
        // the callback the start sequence hands to LoadStaticDataCenter.
        manager.enabled = false;
        MethodInfo loaded = typeof(DownloadManager).GetMethod("CallbackStaticDataCenterLoaded", BindingFlags.Instance | BindingFlags.NonPublic);
        // Reset so the loop below waits on this load, not on a flag an earlier test left set.
        StaticDataCenter.inited = false;
        manager.StartCoroutine(AssetBundleLoader.LoadStaticDataCenter(() => loaded.Invoke(manager, null)));
        for (int i = 0; i < 100 && !StaticDataCenter.inited; i++)
        {
            PlayerLoop.RunFrame();
        }

        Assert.True(StaticDataCenter.inited);
        // The loaded manager is placed under the DownloadManager's transform.
        Assert.Same(manager.transform, StaticDataCenterMgr._instance.transform.parent);
        Assert.Equal(10000, constantTemplateVODataCenter.GetTemplateVO(1).chance);
        // Chains two tables: row 1 of the loading-show table gives a tipID, and the tips row for
        // that id must carry LoadingTips_1.
        Assert.Equal("LoadingTips_1", LoadingTipsTemplateVODataCenter.GetTemplateVO(LoadingShowTemplateVODataCenter.GetTemplateVO(1).tipID).desID);
        // Every data center class of the game has its table in the shipped bundle, named after it.
        // (The four image tables are indexed for GetIconImageData without Init, so not every
        // class gets an instance; the loaded list is what holds them all.)
        IEnumerable<System.Type> dataCenters = typeof(StaticDataCenterBase).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(StaticDataCenterBase)) && !t.IsAbstract);
        // Single throws when no table, or more than one, carries the class name, and the table
        // found must also hold that component.
        Assert.All(dataCenters, t => Assert.NotNull(StaticDataCenterMgr._instance.dataCenterList.Single(table => table.name == t.Name).GetComponent(t)));
    }

    [Fact]
    public void ANullTableEntryIsLoggedAndTheOthersStillLoad()
    {
        // The null entry comes first, so the tip table after it shows the indexing carries on past
        // it.
        InitDataMap(null, Table<LoadingTipsTemplateVODataCenter>("LoadingTipsTemplateVODataCenter", new LoadingTipsTemplateVO { ID = 40, desID = "tip" }));

        Assert.True(StaticDataCenter.inited);
        Assert.Equal("tip", LoadingTipsTemplateVODataCenter.GetTemplateVO(40).desID);
        Assert.Contains(errors, e => e.Contains("staticDatacenter"));
    }

    [Fact]
    public void FixedIdImagesKeepTheFirstOfAnImageIdAndLogTheRepeat()
    {
        InitDataMap(
            Table<IconImageDataDataCenter>("IconImageDataDataCenter", new IconImageData { imageID = 5, atlasName = "icons" }),
            Table<FIXIDIMAGEDataCenter>("FIXIDIMAGEDataCenter", new FIXIDIMAGE { imageID = 5, atlasName = "fixed" }, new FIXIDIMAGE { imageID = 6, atlasName = "fixed" }));

        // Image id 5 is in both tables: the icon table's row stays, and the fixed-id repeat is
        // dropped and logged with its table name and id.
        Assert.Equal("icons", StaticDataCenter.GetIconImageData(5).atlasName);
        Assert.Equal("fixed", StaticDataCenter.GetIconImageData(6).atlasName);
        Assert.Contains(errors, e => e.Contains("FIXIDIMAGEDataCenter") && e.Contains("5"));
    }

    [Fact]
    public void WavesAreListedPerLevelAndEliteAndNightmareWavesPerChapter()
    {
        // Indexing the same rows twice checks that the lists are rebuilt, not appended to;
        // appending would give 101, 102, 101, 102 for level 11.
        for (int load = 0; load < 2; load++)
        {
            InitDataMap(Table<BattleNormalSetVODataCenter>("BattleNormalSetVODataCenter",
                new BattleNormalSetVO { waveID = 101, chapter = 1, levelID = 11, isXtreme = EnumCollection.XTREME_NORMAL },
                new BattleNormalSetVO { waveID = 102, chapter = 1, levelID = 11, isXtreme = EnumCollection.XTREME_ELITE },
                new BattleNormalSetVO { waveID = 103, chapter = 1, levelID = 12, isXtreme = EnumCollection.XTREME_NIGHTMARE }));
        }

        Assert.Equal(new List<int> { 101, 102 }, StaticDataCenter.GetBattleNormalsInLevel(11));
        // Level 12 holds only a nightmare wave, and nightmare waves are not listed per level, so
        // it has no list.
        Assert.Null(StaticDataCenter.GetBattleNormalsInLevel(12));
        // Only elite wave 102 is listed for chapter 1; normal wave 101 is not.
        Assert.Equal(new List<int> { 102 }, StaticDataCenter.GetBattleSpecialsInChapter(1));
        Assert.Equal(new List<int> { 103 }, StaticDataCenter.GetBattleNightmaresInChapter(1));
        Assert.Equal(102, BattleNormalSetVODataCenter.GetTemplateVO(102).waveID);
    }

    [Fact]
    public void ARowAddedAfterATableIsClearedIsStoredBesideTheLoadedRows()
    {
        GameObject skills = Table<SkillTemplateVODataCenter>("SkillTemplateVODataCenter", new SkillTemplateVO { skillId = 7 });
        InitDataMap(skills);
        skills.GetComponent<SkillTemplateVODataCenter>().Clear();

        SkillTemplateVODataCenter.AddTemplateVO(8, new SkillTemplateVO { skillId = 8 });

        Assert.Equal(8, SkillTemplateVODataCenter.GetTemplateVO(8).skillId);
        // Row 7 still answers after Clear, so Clear leaves the rows the static lookup reads, and
        // row 8 is stored beside them.
        Assert.Equal(7, SkillTemplateVODataCenter.GetTemplateVO(7).skillId);
    }
}
