/*
 * Opens the refine preview for one artifact. It collects every refine template belonging to the
 * artifact's five succinct ids and groups them into one row per attribute type, with one template
 * per grade. The rows are then sorted by sortValue and handed to the grid. The artifact id is also
 * published in the static curArtifactId, which each grid row reads while filling itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIArtifactRefinePreviewPanel : UIPanelCtrlBase
{
    public UISuperGrid refineGrid;
    public GameObject refinePrefab;
    /// <summary>
    /// Shared with UIArtifactRefinePreviewItem; holds the id of the artifact opened last.
    /// </summary>
    public static int curArtifactId = 0;

    //展示的数据
    List<ArtifactRefinePreviewData> artifactRefineList = new List<ArtifactRefinePreviewData>();

    //涉及到属性的数据
    Dictionary<int, ArtifactRefinePreviewData> artifactRefineDataDic = new Dictionary<int, ArtifactRefinePreviewData>();

    protected override void _OnOpen(params object[] obj)
    {
        int artifactid = 0;
        // Without an argument, an error is logged and id 0 is used.
        if (obj.Length > 0)
        {
            artifactid = (int)obj[0];
        }
        else
        {
            Debug.LogError("obj's length is wrong!");
        }
       
        SetArtifactSuccientPreviewInfo(artifactid);
    }

    /// <summary>
    /// 追忆预览
    /// </summary>
    private void SetArtifactSuccientPreviewInfo(int tempArtifactId)
    {
        // Set before SetInfoList below, because rows read it as they are filled.
        curArtifactId = tempArtifactId;
        ArtifactTemplateVO artifactTemplateVO = ArtifactTemplateVODataCenter.GetTemplateVO(tempArtifactId);
        //选出属于本神器追忆的属性
        List<ArtifactRefineTemplateVO> tempList = new List<ArtifactRefineTemplateVO>();
        List<int> belongsSuccinctId = new List<int>();
        belongsSuccinctId.Add(artifactTemplateVO.succinctId1);
        belongsSuccinctId.Add(artifactTemplateVO.succinctId2);
        belongsSuccinctId.Add(artifactTemplateVO.succinctId3);
        belongsSuccinctId.Add(artifactTemplateVO.succinctId4);
        belongsSuccinctId.Add(artifactTemplateVO.succinctId5);
        foreach (var vo in ArtifactRefineTemplateVODataCenter.instance.array)
        {
            // Duplicate succinct ids do no harm here, since Contains only tests membership.
            if (belongsSuccinctId.Contains(vo.succinctId))
            {
                tempList.Add(vo);
            }
        }
        artifactRefineDataDic.Clear();
        foreach (var vo in tempList)
        {
            // The row's sortValue and attType come from the first template seen for that type.
            // Later templates of the same type only add missing grades, and a repeated grade is
            // dropped.
            ArtifactRefinePreviewData refineData = new ArtifactRefinePreviewData(vo.displaylist, vo.attributeType);
            if (!artifactRefineDataDic.ContainsKey(vo.attributeType))
            {
                refineData.artifactRefineDic.Add(vo.attributeGrade, vo);
                artifactRefineDataDic.Add(vo.attributeType, refineData);
            }
            else
            {
                if (!artifactRefineDataDic[vo.attributeType].artifactRefineDic.ContainsKey(vo.attributeGrade))
                {
                    artifactRefineDataDic[vo.attributeType].artifactRefineDic.Add(vo.attributeGrade, vo);
                }
            }
        }
        artifactRefineList.Clear();
        foreach (var vo in artifactRefineDataDic.Values)
        {
            artifactRefineList.Add(vo);
        }
        // Sorts ascending by sortValue. List.Sort is not stable, so rows with equal sortValue have
        // no fixed order.
        artifactRefineList.Sort(CompareTo);
        refineGrid.SetInfoList(artifactRefineList, refinePrefab);
    }
    
    /// <summary>
    /// 根据排序值比较大小
    /// </summary>
    private int CompareTo(ArtifactRefinePreviewData my, ArtifactRefinePreviewData other)
    {
        return my.sortValue.CompareTo(other.sortValue);
    }
}
