using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The row of boss show positions in the tower challenge scene, one EnhanceItem per level of the
/// week. The selected position stands in the middle, the others to its sides, further back and
/// smaller the further they are from it. Tapping a side position brings it to the middle and
/// selects its level; tapping the middle one enters the level.
/// </summary>
public class EnhanceShow : MonoBehaviour
{
    public static EnhanceShow instance;

    public List<EnhanceItem> modelList = new List<EnhanceItem>();
    // Distance between neighbouring positions, sideways and backwards.
    public float itemSpaceX = 300f;
    public float itemSpaceZ = 100f;
    // Scale lost per step away from the middle.
    public float scaleStep = 0.2f;

    private int curIndex = 0;

    void Awake()
    {
        instance = this;
        for (int i = 0; i < modelList.Count; i++)
        {
            if (modelList[i] != null)
            {
                modelList[i].index = i;
                modelList[i].myTrans = modelList[i].transform;
            }
        }
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    /// <summary>
    /// Puts position index in the middle and selects its level.
    /// </summary>
    public void ReSetPosition(int index)
    {
        if (modelList.Count == 0)
        {
            return;
        }
        curIndex = Mathf.Clamp(index, 0, modelList.Count - 1);
        for (int i = 0; i < modelList.Count; i++)
        {
            if (modelList[i] == null)
            {
                continue;
            }
            int offset = i - curIndex;
            float scale = Mathf.Max(scaleStep, 1f - Mathf.Abs(offset) * scaleStep);
            modelList[i].myTrans.localPosition = new Vector3(offset * itemSpaceX, 0, Mathf.Abs(offset) * itemSpaceZ);
            modelList[i].myTrans.localScale = new Vector3(scale, scale, scale);
        }
        if (LevelManagerWarhighest.instance != null)
        {
            LevelManagerWarhighest.instance.SelectedOnLevel(curIndex);
        }
    }

    public void OnItemClicked(EnhanceItem item)
    {
        if (item.index == curIndex)
        {
            if (LevelManagerWarhighest.instance != null)
            {
                LevelManagerWarhighest.instance.ClickOneLevel(item.index);
            }
        }
        else
        {
            ReSetPosition(item.index);
        }
    }
}
