// Replaces NGUI's UITable: places its children in rows and columns sized to fit each child's
// widgets (every column as wide as its widest child, every row as high as its highest), with
// padding around each cell, downwards or upwards from the table's position.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Start and, when repositionNow is set, the next Update call Reposition. Reposition takes the
/// children from GetChildList, which skips inactive ones when hideInactive and then orders them by
/// sorting. It measures each child's widget bounds, sums the column widths and row heights with
/// padding, shifts the whole grid by the pivot's share of its size, and then runs onReposition.
/// </summary>
public class UITable : MonoBehaviour
{
    public enum Direction { Down, Up }

    public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

    public delegate void OnReposition();

    /// <summary>Children per row; 0 for a single row.</summary>
    public int columns;
    public Direction direction = Direction.Down;
    public Sorting sorting = Sorting.None;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    public bool hideInactive = true;
    public Vector2 padding = Vector2.zero;
    /// <summary>Set to place the children on the next frame.</summary>
    public bool repositionNow;

    public OnReposition onReposition;
    public Comparison<Transform> onCustomSort;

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

    protected virtual void Start() { Reposition(); }

    protected virtual void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    /// <summary>Places the children now.</summary>
    public void Reposition()
    {
        repositionNow = false;
        List<Transform> list = GetChildList();
        int n = list.Count;
        int perRow = columns > 0 ? columns : Mathf.Max(1, n);
        int rowCount = (n + perRow - 1) / perRow;
        Bounds[] b = new Bounds[n];
        float[] colWidth = new float[perRow];
        float[] rowHeight = new float[Mathf.Max(1, rowCount)];
        for (int i = 0; i < n; i++)
        {
            b[i] = NGUIMath.CalculateRelativeWidgetBounds(list[i], list[i], !hideInactive, true);
            colWidth[i % perRow] = Mathf.Max(colWidth[i % perRow], b[i].size.x);
            rowHeight[i / perRow] = Mathf.Max(rowHeight[i / perRow], b[i].size.y);
        }

        float totalW = 0f, totalH = 0f;
        foreach (float w in colWidth) totalW += w + 2f * padding.x;
        foreach (float h in rowHeight) totalH += h + 2f * padding.y;
        Vector2 po = NGUIMath.GetPivotOffset(pivot);
        float shiftX = po.x * totalW;
        float shiftY = direction == Direction.Down ? (1f - po.y) * totalH : po.y * totalH;

        for (int i = 0; i < n; i++)
        {
            int col = i % perRow, row = i / perRow;
            float x = padding.x;
            for (int c = 0; c < col; c++) x += colWidth[c] + 2f * padding.x;
            float y = padding.y;
            for (int r = 0; r < row; r++) y += rowHeight[r] + 2f * padding.y;

            Transform t = list[i];
            Vector3 pos = t.localPosition;
            pos.x = x - b[i].min.x - shiftX;
            pos.y = direction == Direction.Down ? -y - b[i].max.y + shiftY : y - b[i].min.y - shiftY;
            t.localPosition = pos;
        }
        if (onReposition != null) onReposition();
    }
}
