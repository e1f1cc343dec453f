/*
 * Shows the result of a sweep through the three levels of a tower floor: one row for each level
 * that was swept, plus the layer rewards the sweep newly earned. Record must run before the sweep,
 * because it saves the current level and star total that SetData and SetLevelData read later.
 * SetData calls SetLevelData for levels 1 to 3 in order. Each call fills the next free row through
 * the shared ctrlIndex and adds to the two reward totals passed by ref. SetData then hides the
 * rows that were not filled and shows the totals in awardGrid.
 */
using UnityEngine;
using System.Collections.Generic;

public class InfiniteTowerPanelSweepResultPage : MonoBehaviour
{
    public AwardGridCtrl awardGrid;// 奖励Grid
    public UILabel[] awardACountArray = new UILabel[3];
    public UILabel[] awardBCountArray = new UILabel[3];
    public UILabel[] levelTitleArray = new UILabel[3];
    public GameObject[] awardCtrlArray = new GameObject[3];  // 每次奖励区域GameObject

    [HideInInspector]
    public int curLevel = 1; // 当前层数
    [HideInInspector]
    public int curStars; // 已获取星星个数

    private int ctrlIndex; // 当前奖励区域索引

    /// <summary>
    ///开始扫荡前  记录一下当前层数和星星数
    /// </summary>
    public void Record()
    {   
        // The saved level decides which rows SetLevelData shows, so it must be read before the
        // sweep changes climbInfo.
        curLevel = InfiniteTowerDataCenter.climbInfo.pass;
        curStars = 0;
        foreach(PassStar star in InfiniteTowerDataCenter.climbInfo.passStarList)
        {
            // Adds up the stars of every passed level, giving the star total before the sweep.
            curStars += star.starcount;
        }
    }
    /// <summary>
    /// 根据1层-3层的ID查询各层奖励
    /// </summary>

    public void SetData(int floorID)
    {
        // The level IDs are derived from the floor ID. For example, floorID 5 gives 513, then 523
        // and 533.
        int levelId1 = floorID*100 + 13;
        int layerAward1Count = 0;
        int layerAward2Count = 0;
        // Example: curLevel 2 and curStars 4 give (3-2+1)*3+4 = 10.
        int sweepStars = (3-curLevel+1)*3 + curStars;//扫荡增加的星星;已加上了之前获得的星星、但不包括本层当前的星星
        // Resetting the index to 0 lets each call refill the rows from the first one.
        ctrlIndex = 0;
        SetLevelData(1, levelId1, sweepStars, ref layerAward1Count, ref layerAward2Count);

        int levelId2 = levelId1 + 10; // 层1ID+10
        SetLevelData(2, levelId2, sweepStars, ref layerAward1Count, ref layerAward2Count);

        int levelId3 = levelId2 + 10; // 层1ID+20
        SetLevelData(3, levelId3, sweepStars, ref layerAward1Count, ref layerAward2Count);

        // Only the rows that SetLevelData filled (index below ctrlIndex) stay visible. A level
        // whose template is missing fills no row.
        for (int i = 0; i < awardCtrlArray.Length; i++)
        {
            awardCtrlArray[i].SetActive(i < ctrlIndex);   
        }

        // The reward kinds and IDs come from the third level's template, while the counts come
        // from the totals summed over all three levels.
        EndlessDekaronTemplateVO template = StaticDataCenter.GetEndlessDekaronTemplate(levelId3);
        List<RewardData> listRewardData = new List<RewardData>();
        RewardData createData = new RewardData();
        createData.rewardKind = template.rewardLayerType1;
        createData.rewardId = template.rewardLayerID1;
        createData.rewardCount = layerAward1Count;
        listRewardData.Add(createData);

        RewardData createData2 = new RewardData();
        createData2.rewardKind = template.rewardLayerType2;
        createData2.rewardId = template.rewardLayerID2;
        createData2.rewardCount = layerAward2Count;
        listRewardData.Add(createData2);
        awardGrid.ShowAwards(listRewardData, false);
    }

    // levelIndex 关卡索引(1..3)
    // levelID 关卡ID
    // sweepStars 总共扫荡获得的星星数
    private void SetLevelData(int levelIndex, int levelID, int sweepStars, ref int layerAward1Count, ref int layerAward2Count)
    {
        EndlessDekaronTemplateVO template = StaticDataCenter.GetEndlessDekaronTemplate(levelID);
        if (template == null)
        {
            Debug.LogError("EndlessDekaronTemplateVO id = " + levelID + "is not found");
            return;
        }

        // Only levels at or after the saved level get a row. With curLevel 2, levels 2 and 3 fill
        // rows 0 and 1.
        if (curLevel <= levelIndex)
        {
            string levelStr = "Id_General_"+levelIndex;
            levelTitleArray[ctrlIndex].text = string.Format( StormLocalization.Get("Id_InfiniteTower_LevelX"), StormLocalization.Get(levelStr));

            awardACountArray[ctrlIndex].text = template.rewardNum1.ToString();
            awardBCountArray[ctrlIndex].text = template.rewardNum2.ToString();
            ctrlIndex++;
        }

        int willGetStarsNextLevel = levelIndex * 3; // 可获得的星星数=当前层数*3
        // Trace with sweepStars 10 and curStars 4: level 1 needs 3, but 3 > 4 fails, so no reward.
        // Level 2 needs 6, and both tests pass. Level 3 needs 9, and both tests pass. So levels 2
        // and 3 add their layer rewards.
        if (sweepStars >= willGetStarsNextLevel && willGetStarsNextLevel> curStars)
        // sweepStars 如果已获得星星数大于下层星星数，说明当前星星有增加，该层会有奖励
        // curStars   不包括已获得的星星(避免重复奖励)
        {
            layerAward1Count += template.rewardLayerNum1;
            layerAward2Count += template.rewardLayerNum2;
        }
    }

    public void OnOkBtnClicked()
    {
        // Hides this page first and then tells the tower panel that the sweep page has closed.
        this.gameObject.SetActive(false);
        InfiniteTowerPanel.intance.OnSweepPageClosed();
    }
}
