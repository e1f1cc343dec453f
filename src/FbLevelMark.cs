/*
 * Holds one level map's item marks and guide mount points. Open shows the map and lays road-point
 * objects along the path between consecutive marks. Close hides it and drops each mark's link to
 * its item.
 */
using UnityEngine;


/// <summary>
/// 标记在关卡地图上的节点信息
/// </summary>
[ExecuteInEditMode]
public class FbLevelMark : MonoBehaviour {

	public FbLevelItemMark[] itemMarks;

    public GuideMountPointCtrl[] guideMountPoints;

	// 启用关卡
	public void Open()
	{
        // Does nothing while no FbLevelMap is live.
        if (FbLevelMap.instance == null)
        {
            return;
        }

        gameObject.SetActive(true);
		CreateRoadPoints();
	}

	// 停止关卡
	public void Close()
	{
		gameObject.SetActive(false);
        foreach (FbLevelItemMark fItemMark in itemMarks)
        {
            fItemMark.item = null;
        }
	}

    /// <summary>
    /// 构建路障节点
    /// </summary>
    void CreateRoadPoints()
    {
        // Every mark's item must already be linked. Each segment length is the difference between
        // consecutive pathLengthList entries.
        PathUtil.InitPath(itemMarks);
        for (int i = 1; i < itemMarks.Length; ++i)
        {
            FbLevelNormalItem item = itemMarks[i].item;
            int count = item.roadPointsList.Count;
            float scale = item.transform.lossyScale.x;
            float len = PathUtil.pathLengthList[i] - PathUtil.pathLengthList[i - 1];
            for (int j = 0; j < count; ++j)
            {
                // Points are spaced evenly inside a margin of 20 times scale at each end. With len
                // 200, scale 1 and 3 points, they sit at 60, 100 and 140.
                float dist = 20 * scale + (j+1) * (len - 40 *scale) / (count + 1);
                Vector3 pos = PathUtil.GetPathPosition(i - 1, dist);
                item.roadPointsList[j].transform.position = pos;
            }
        }
    }

    // 是否可以显示引导上下小熊的挂载点
    public void EnableGuideMountPoints(bool bEnable)
    {
        foreach (var gmp in guideMountPoints)
        {
            // Positions are refreshed only when enabling.
            gmp.enabled = bEnable;

            if (bEnable)
                gmp.SetPosToUICamera();
        }
    }
}
