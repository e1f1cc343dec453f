// Replaces NGUI's UIGrid: places its children in a grid of equal cells, filling rows
// (Horizontal) or columns (Vertical) of up to maxPerLine cells, in child order or sorted; the
// pivot says which point of the whole grid sits on the grid's own position.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }

    public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

    public delegate void OnReposition();

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    /// <summary>Cells per row (or column); 0 for a single line.</summary>
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    /// <summary>Inactive children take no cell.</summary>
    public bool hideInactive;
    /// <summary>Set to place the children on the next frame.</summary>
    public bool repositionNow;

    public OnReposition onReposition;
    public Comparison<Transform> onCustomSort;

    /// <summary>The children that take a cell, in cell order.</summary>
    public List<Transform> GetChildList()
    {
        Transform myTrans = transform;
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < myTrans.childCount; i++)
        {
            Transform t = myTrans.GetChild(i);
            if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
        }
        if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        else if (sorting == Sorting.Horizontal) list.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
        else if (sorting == Sorting.Vertical) list.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
        else if (sorting == Sorting.Custom && onCustomSort != null) list.Sort(onCustomSort);
        return list;
    }

    /// <summary>The child in the cell of that index, or null.</summary>
    public Transform GetChild(int index)
    {
        List<Transform> list = GetChildList();
        return index >= 0 && index < list.Count ? list[index] : null;
    }

    protected virtual void Start() { Reposition(); }

    protected virtual void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    /// <summary>Places the children in their cells now.</summary>
    public void Reposition()
    {
        repositionNow = false;
        List<Transform> list = GetChildList();
        int cols = 0, rows = 0;
        Vector3[] cells = new Vector3[list.Count];
        for (int i = 0; i < list.Count; i++)
        {
            int along = maxPerLine > 0 ? i % maxPerLine : i;
            int across = maxPerLine > 0 ? i / maxPerLine : 0;
            int col = arrangement == Arrangement.Horizontal ? along : across;
            int row = arrangement == Arrangement.Horizontal ? across : along;
            cols = Mathf.Max(cols, col);
            rows = Mathf.Max(rows, row);
            cells[i] = new Vector3(cellWidth * col, -cellHeight * row, 0f);
        }

        Vector2 po = NGUIMath.GetPivotOffset(pivot);
        float shiftX = po.x * cols * cellWidth;
        float shiftY = (1f - po.y) * rows * cellHeight;
        for (int i = 0; i < list.Count; i++)
        {
            Transform t = list[i];
            t.localPosition = new Vector3(cells[i].x - shiftX, cells[i].y + shiftY, t.localPosition.z);
        }
        if (onReposition != null) onReposition();
    }
}
