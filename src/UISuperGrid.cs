/*
 * Implements a recycling list or grid inside an NGUI UIScrollView. SetInfoList wraps each caller
 * object in a UISuperGridItemInfo and instantiates only enough prefab copies to cover the viewport
 * plus two extra lines. Reposition then precomputes every entry's local position and the largest
 * scroll distance. While the view scrolls, Moving (hooked to onMoving in OnEnable) compares the
 * panel's clip offset with the lines the pool covers, shifts whole lines of objects from one end
 * of itemObjList to the other, and rebinds them through SetData. UISuperGridItemCtrl is the
 * per-object component that receives data, selection and click or press forwarding;
 * UISuperGridItemInfo holds one entry's payload, position and selection flag.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("NGUI/Interaction/SuperGrid")]
[ExecuteInEditMode]
public class UISuperGrid : MonoBehaviour
{
    /// <summary>
    /// Called with a data index whenever items are bound: the last index of the window after
    /// SetInfoList, and the newly bound index after each recycle.
    /// </summary>
    public delegate void OnShowItem(int dataIndex);

    public OnShowItem onShowItem;
        
    /// <summary>
    /// Items per line across the scroll direction: columns per row when vertical, rows per column
    /// when isHorizontally (see Reposition). It is forced to 1 in varyHeight mode and used as an
    /// integer divisor, so it must be at least 1.
    /// </summary>
    public int maxPerLine = 1;
    public float cellWidth = 200;
    public float cellHeight = 200;
    /// <summary>
    /// When true, each item's BoxCollider is resized to the cell size on creation and on every
    /// SetData.
    /// </summary>
    public bool reSizeBoxCliderByCell = true;
    public const float MAX_MOVE_SPEED = 100f;
    public const int MAX_EXISTING_ROWS = 12;

    /// <summary>
    /// Chooses the scroll axis; offsets, pool size and line wrapping all switch on it.
    /// </summary>
    public bool isHorizontally;
    /// <summary>
    /// Variable-size mode: one object per entry, stacked end to end using each
    /// UISuperGridItemCtrl's own cellWidth or cellHeight.
    /// </summary>
    public bool varyHeight;
    public string functionName;


    /// <summary>
    /// Pool in display order; slot i shows entry firstItemInfoIndex + i, and Moving rotates this
    /// list rather than moving data.
    /// </summary>
    public List<GameObject> itemObjList = new List<GameObject>();
    /// <summary>
    /// Only grows, or is cleared when the element type changes, so Count can exceed itemInfoCount.
    /// </summary>
    public List<UISuperGridItemInfo> itemInfoList = new List<UISuperGridItemInfo>();

    /// <summary>
    /// Pooled objects wanted: visible lines plus two, times maxPerLine, capped at itemInfoCount.
    /// </summary>
    public int objectCount = 0;
    public int itemInfoCount = 0;
    public bool autoSelect = true;
    public int lastShowIndex = 0;
    /// <summary>
    /// Entry shown by itemObjList[0]; kept in step with every rotation in Moving.
    /// </summary>
    private int firstItemInfoIndex;
    int selectedIndex = -1;

    /// <summary>
    /// Set by ResetPosition; until then GetCurrentOffset reports 0.
    /// </summary>
    bool dragPanelClipRangeInitialized;
    /// <summary>
    /// Panel clip centre on the scroll axis captured at the last reset; scroll offset is measured
    /// from it.
    /// </summary>
    float dragPanelClipRangeStart;

    public UIScrollView scrollview
    {
        get
        {
            if (null == _scrollview)
            {
                _scrollview = NGUITools.FindInParents<UIScrollView>(gameObject);
                _scrollview.smoothDragStart = false;
            }
            return _scrollview;
        }
    }
    void OnEnable()
    {
        // Moving must be unsubscribed in OnDisable so a disabled grid stops recycling.
        scrollview.onMoving += Moving;
    }
    void OnDisable()
    {
        scrollview.onMoving -= Moving;
    }
    /// <summary>
    /// Distance scrolled since the last reset, growing toward later entries: clip x increases when
    /// horizontal, clip y decreases when vertical. Example: vertical reset at y = 0, panel now at y
    /// = -250 gives 250.
    /// </summary>
    float GetCurrentOffset()
    {
        if (!dragPanelClipRangeInitialized)
            return 0;
        if (isHorizontally)
            return scrollview.panel.finalClipRegion.x - dragPanelClipRangeStart;
        return dragPanelClipRangeStart - scrollview.panel.finalClipRegion.y;
    }
    /// <summary>
    /// Applies to objects currently in the pool; SetCallback makes click and press names exclusive.
    /// </summary>
    public void SetCallBackFunction(GameObject handle, string fun, bool isClickFun = true)
    {
        foreach (var v in itemObjList)
        {
            UISuperGridItemCtrl uiCtrl = v.GetComponent<UISuperGridItemCtrl>();
            if (uiCtrl != null)
                uiCtrl.SetCallback(handle, fun, isClickFun);
        }
    }
    /// <summary>
    /// With isDestroy false the objects are only deactivated and stay in itemObjList; SetData
    /// reactivates them.
    /// </summary>
    public void ClearObjList(bool isDestroy = true)
    {
        for (int i = 0; i < itemObjList.Count; ++i)
        {
            if (isDestroy)
                Destroy(itemObjList[i]);
            else
                itemObjList[i].gameObject.SetActive(false);
        }
        if (isDestroy)
            itemObjList.Clear();
    }
    /// <summary>
    /// Element type of the last list passed in; a different T clears itemInfoList and forces a
    /// scroll reset.
    /// </summary>
    Type infoType;


    /// <summary>
    /// Order matters: entries are filled, the pool size is computed, objects are created or
    /// trimmed, firstItemInfoIndex is clamped, objects are bound, and Reposition lays everything
    /// out. bResetPos false keeps the current window where possible.
    /// </summary>
    public void SetInfoList<T>( List<T> infoList, GameObject prefab, bool varyH = false, bool bResetPos = false)
    {
        this.varyHeight = varyH;
        if (infoType != typeof(T))
        {
            bResetPos = true;
            itemInfoList.Clear();
            infoType = typeof(T);
        }
        if (bResetPos)
        {
            firstItemInfoIndex = 0;
        }
        if (infoList == null)
        {
            itemInfoCount = 0;
        }
        else
        {
            // A null list leaves itemInfoCount 0, so no entry is filled and the pool is trimmed to
            // nothing.
            itemInfoCount = infoList.Count;
        }
        //初始化数据信息列表
        if (itemInfoList.Count < itemInfoCount)
        {
            for (int i = itemInfoList.Count; i < itemInfoCount; ++i)
            {
                UISuperGridItemInfo t = new UISuperGridItemInfo();
                itemInfoList.Add(t);
            }
        }
        for (int i = 0; i < itemInfoCount; ++i)
        {
            itemInfoList[i].mDataBase = infoList[i];
            itemInfoList[i].mPosition = Vector3.zero;
            // Selection flags are cleared on every call, though selectedIndex itself is kept.
            itemInfoList[i].bSelectedState = false;
        }

        //物体总数
        if (varyHeight)
        {
            // Every entry gets its own object, so nothing is recycled; Moving's forward loop exits
            // at once because the pool already reaches the end.
            maxPerLine = 1;
            objectCount = itemInfoCount;
        }
        else
        {
            if (isHorizontally)
            {
                // Lines fitting the viewport plus two. Example: clip width 600, cellWidth 200,
                // maxPerLine 3: 799 / 200 + 2 truncates to 5, giving 15 objects.
                objectCount = ((int)((scrollview.panel.finalClipRegion.z + cellWidth - 1) / cellWidth + 2)) * maxPerLine;
            }
            else
            {
                objectCount = ((int)((scrollview.panel.finalClipRegion.w + cellHeight - 1) / cellHeight + 2)) * maxPerLine;
            }
            if (objectCount > itemInfoCount)
                objectCount = itemInfoCount;
        }
        //新增物体
        if (objectCount > itemObjList.Count)
        {
            for (int i = itemObjList.Count; i < objectCount; ++i)
            {
                GameObject obj;
                obj = GameObject.Instantiate(prefab);
                CreateItems(obj, i);
            }
        }
        //销毁多余的
        else
        {
            int delCount = itemObjList.Count - objectCount;
            for (int i = 0; i < delCount; ++i)
            {
                // Removing at objectCount repeatedly deletes the tail one object at a time.
                Destroy(itemObjList[objectCount]);
                itemObjList.RemoveAt(objectCount);
            }
        }
        if (!bResetPos)
        {
            //边界问题
            if ((firstItemInfoIndex + itemObjList.Count) > itemInfoCount)
            {
                // Pulls the window back so it ends at the last entry. Example: first 20, pool 15,
                // 30 entries: 35 - 30 = 5, so the window starts at 15.
                firstItemInfoIndex -= (firstItemInfoIndex + itemObjList.Count) - itemInfoCount;
                firstItemInfoIndex = firstItemInfoIndex < 0 ? 0 : firstItemInfoIndex;
            }
        }
        // 显示数据
        for (int i = 0; i < itemObjList.Count; ++i)
            SetData(i, i + firstItemInfoIndex);
        if (onShowItem != null)
        {
            onShowItem(firstItemInfoIndex + itemObjList.Count - 1);
        }
        Reposition(bResetPos);
    }

    /// <summary>
    /// Computes mPosition for every entry, not only pooled ones, so SetData can place recycled
    /// objects directly; then sizes the grid collider and gridOffsetBottom, the largest scroll
    /// offset.
    /// </summary>
    private void Reposition(bool resetPos)
    {
        dragPanelClipRangeInitialized = false;
        int col = 0;
        int row = 0;
        // Items sit one unit lower in local z than the grid's own position.
        float z = transform.localPosition.z - 1;
        // Lines needed, rounded up: 10 entries with maxPerLine 3 give 4.
        int localTotalRow = (itemInfoCount + maxPerLine - 1) / maxPerLine;
        float startX = 0;
        float startY = 0;
        float totalWidth = 0;
        float totalHeight = 0;
        // In varyHeight mode gridOffsetBottom doubles as the running length of the stacked items
        // until converted below.
        gridOffsetTop = 0;
        gridOffsetBottom = 0;
        for (int j = 0; j < itemInfoCount; ++j)
        {
            if (varyHeight)
            {
                // True only before the first item is placed, so the collider's cross-axis size and
                // starting corner come from the first item.
                if (gridOffsetBottom == 0)
                {
                    totalWidth = itemObjList[j].GetComponent<UISuperGridItemCtrl>().cellWidth;
                    totalHeight = itemObjList[j].GetComponent<UISuperGridItemCtrl>().cellHeight;
                    startX = -totalWidth * 0.5f;
                    startY = totalHeight * 0.5f;
                }
                if(isHorizontally)
                {
                    // Indexing the pool by j holds here because this mode has one object per entry
                    // and the clamp in SetInfoList leaves firstItemInfoIndex at 0.
                    itemObjList[j].transform.localPosition = itemInfoList[j].mPosition = new Vector3(gridOffsetBottom, 0, z); 
                    gridOffsetBottom += itemObjList[j].GetComponent<UISuperGridItemCtrl>().cellWidth;
                }
                else
                {
                    itemObjList[j].transform.localPosition = itemInfoList[j].mPosition = new Vector3(0, -gridOffsetBottom, z);
                    gridOffsetBottom += itemObjList[j].GetComponent<UISuperGridItemCtrl>().cellHeight;
                }
            }
            else
            {
                // Cells are placed by their centres: rightward by column, downward by row.
                itemInfoList[j].mPosition = new Vector3(cellWidth * col, -cellHeight * row, z);
                if (isHorizontally)
                {
                    // Horizontal mode fills a column top to bottom before moving right; vertical
                    // mode fills a row left to right before moving down.
                    if (++row >= maxPerLine && maxPerLine > 0)
                    {
                        row = 0;
                        ++col;
                    }
                }
                else
                {
                    if (++col >= maxPerLine && maxPerLine > 0)
                    {
                        col = 0;
                        ++row;
                    }
                }
                // Only entries inside the window have an object; entry j maps to slot j -
                // firstItemInfoIndex.
                if (j >= firstItemInfoIndex && j < firstItemInfoIndex + objectCount)
                {
                    itemObjList[j - firstItemInfoIndex].transform.localPosition = itemInfoList[j].mPosition;
                }
            }
        }
        if (isHorizontally)
        {
            if (varyHeight)
            {
                totalWidth = gridOffsetBottom;
                // Subtracting the viewport width turns content length into the furthest scroll
                // offset.
                gridOffsetBottom -= scrollview.panel.finalClipRegion.z;
            }
            else
            {
                // Example: cellWidth 200, 10 entries, maxPerLine 3: 200 * 12 / 3 = 800, minus a
                // 600-wide clip gives 200.
                gridOffsetBottom = cellWidth * (itemInfoCount + maxPerLine - 1) / maxPerLine - scrollview.panel.finalClipRegion.z;
                // startX and startY are the top-left corner of the first cell, whose centre is at
                // the origin.
                startX = -cellWidth * 0.5f;
                startY = cellHeight * 0.5f;
                totalWidth = cellWidth * localTotalRow;
                totalHeight = cellHeight * maxPerLine;
            }
        }
        else
        {
            if (varyHeight)
            {
                totalHeight = gridOffsetBottom;
                gridOffsetBottom -= scrollview.panel.finalClipRegion.w;
            }
            else
            {
                gridOffsetBottom = cellHeight * (itemInfoCount + maxPerLine - 1) / maxPerLine - scrollview.panel.finalClipRegion.w;
                startX = -cellWidth * 0.5f;
                startY = cellHeight * 0.5f;
                totalWidth = cellWidth * maxPerLine;
                totalHeight = cellHeight * localTotalRow;
            }
        }
        // With useGridCollider, a BoxCollider over the whole content and a UIDragScrollView are
        // added once so dragging over the grid scrolls the view; the collider is then cached.
        if (useGridCollider && gridCollider == null)
        {
            gridCollider = GetComponent<BoxCollider>();
            if (gridCollider == null)
            {
                gridCollider = gameObject.AddComponent<BoxCollider>();
            }
            if (GetComponent<UIDragScrollView>() == null)
                gameObject.AddComponent<UIDragScrollView>();
        }
        if (gridCollider != null)
        {
            gridCollider.size = new Vector3(totalWidth, totalHeight, 1);
            // The first cell's top-left corner moved half the content size right and down.
            gridCollider.center = new Vector3(startX + totalWidth * 0.5f, startY - totalHeight * 0.5f, 1);
        }
        // Content shorter than the viewport: the view is reset and Moving, seeing gridOffsetBottom
        // 0, does nothing.
        if (gridOffsetBottom < 0)
        {
            resetPos = true;
            gridOffsetBottom = 0;
        }
        ResetPosition(resetPos);
    }

    /// <summary>
    /// With bReset false this only marks the baseline valid, keeping the old
    /// dragPanelClipRangeStart. Otherwise it resets the scroll view if active, records the clip
    /// centre as the zero of GetCurrentOffset and rewinds the window to entry 0.
    /// </summary>
    void ResetPosition(bool bReset = true)
    {
        if (!bReset)
        {
            dragPanelClipRangeInitialized = true;
            return;
        }
        if (scrollview.gameObject.activeInHierarchy)
            scrollview.ResetPosition();
        dragPanelClipRangeInitialized = true;
        if (isHorizontally)
            dragPanelClipRangeStart = scrollview.panel.finalClipRegion.x;
        else
            dragPanelClipRangeStart = scrollview.panel.finalClipRegion.y;
        firstItemInfoIndex = 0;
        gridOffset = 0;
    }

    /// <summary>
    /// Clamps the current scroll offset into gridOffsetTop..gridOffsetBottom, the same clamp Moving
    /// applies.
    /// </summary>
    void DragFinish()
    {
        gridOffset = GetCurrentOffset();
        if (gridOffset < gridOffsetTop)
        {
            gridOffset = gridOffsetTop;
        }
        else if (gridOffset > gridOffsetBottom)
        {
            gridOffset = gridOffsetBottom;
        }
    }

    void Moving(Vector3 offset)
    {
        if (gridOffsetBottom == 0)
            return;
        // voffset > 0 selects the branch moving lines from the front of the pool to the end;
        // voffset < 0 the reverse.
        float voffset = isHorizontally ? -offset.x : offset.y;
        gridOffset = GetCurrentOffset();
        if (gridOffset < gridOffsetTop)
        {
            gridOffset = gridOffsetTop;
        }
        else if (gridOffset > gridOffsetBottom)
        {
            gridOffset = gridOffsetBottom;
        }
        if (voffset > 0)
        {
            // Each pass recycles one line; the loop repeats so a fast scroll can cross several
            // lines in one call.
            while (true)
            {
                if (firstItemInfoIndex + objectCount >= itemInfoCount)
                    return;
                if (isHorizontally)
                {
                    float currentOffsetX = cellWidth * (firstItemInfoIndex / maxPerLine);
                    if (gridOffset < currentOffsetX + cellWidth * 1.5f)
                        return;
                }
                else
                {
                    // Start of the first pooled line; it is recycled once the view is 1.5 cells
                    // past it. Example: cellHeight 200, firstItemInfoIndex 0: recycle when
                    // gridOffset reaches 300.
                    float currentOffsetY = cellHeight * (firstItemInfoIndex / maxPerLine);
                    if (gridOffset < currentOffsetY + cellHeight * 1.5f)
                        return;
                }
                int n = firstItemInfoIndex + objectCount;
                // Moves up to one line, stopping at the end of the data so a partial last line
                // moves only its existing entries.
                for (int i = n; i < n + maxPerLine; i++)
                {
                    if (i >= itemInfoCount)
                        break;
                    // Incremented before MoveTopToEnd so firstItemInfoIndex tracks slot 0 after
                    // each rotation.
                    ++firstItemInfoIndex;
                    MoveTopToEnd();
                }
            }
        }
        else if (voffset < 0)
        {
            while (true)
            {
                if (firstItemInfoIndex <= 0)
                    return;
                // Line holding the last pooled entry.
                int row = (firstItemInfoIndex + objectCount - 1) / maxPerLine;
                if (isHorizontally)
                {
                    float currentOffsetX = cellWidth * row;
                    if (gridOffset + scrollview.panel.finalClipRegion.z > currentOffsetX - cellWidth * 0.5f)
                        return;
                }
                else
                {
                    float currentOffsetY = cellHeight * row;
                    if (gridOffset + scrollview.panel.finalClipRegion.w > currentOffsetY - cellHeight * 0.5f)
                        return;
                }
                // First entry of that line; only entries below itemInfoCount are moved, matching
                // the objects the line holds.
                int n = row * maxPerLine;
                for (int i = n; i < n +maxPerLine; i++)
                {
                    if (i >= itemInfoCount)
                        break;
                    --firstItemInfoIndex;
                    MoveEndToTop();
                }
            }
        }
    }

    /// <summary>
    /// Slot 0's index is read before rotating; the pool covers index..index+Count-1, so the moved
    /// object takes index+Count. Example: 15 objects showing 0..14: slot 0 moves to the end and
    /// shows 15.
    /// </summary>
    void MoveTopToEnd()
    {
        int index = itemObjList[0].GetComponent<UISuperGridItemCtrl>().nDataIndex;
        GameObject obj = itemObjList[0];
        itemObjList.RemoveAt(0);
        itemObjList.Add(obj);
        SetData(itemObjList.Count - 1, index + itemObjList.Count);
        if (onShowItem != null)
        {
            onShowItem(index + itemObjList.Count);
        }
    }

    /// <summary>
    /// Reads slot 0's index before the last object is inserted in front, which then shows the entry
    /// before it. Example: window 3..17, the moved object shows 2.
    /// </summary>
    void MoveEndToTop()
    {
        int index = itemObjList[0].GetComponent<UISuperGridItemCtrl>().nDataIndex;
        GameObject obj = itemObjList[itemObjList.Count - 1];
        itemObjList.RemoveAt(itemObjList.Count - 1);
        itemObjList.Insert(0, obj);
        SetData(0, index - 1);
        if (onShowItem != null)
        {
            onShowItem(index - 1);
        }
    }

    /// <summary>
    /// Parents the object under the grid with unit scale and appends it; it stays unbound until
    /// SetData.
    /// </summary>
    void CreateItems(GameObject obj, int objectCount)
    {
        obj.transform.parent = transform;
        obj.transform.localScale = new Vector3(1, 1, 1);
        BoxCollider objCollider = obj.GetComponent<BoxCollider>();
        if (objCollider != null && reSizeBoxCliderByCell)
        {
            objCollider.size = new Vector3(cellWidth, cellHeight, objCollider.size.z);
        }
        itemObjList.Add(obj);
    }

    /// <summary>
    /// Binds slot objIndex to entry dataIndex: names the object after the index, adds
    /// UISuperGridItemCtrl if missing, calls SetInfo and places the object at mPosition. Indices at
    /// or past itemInfoCount leave the object untouched.
    /// </summary>
    void SetData(int objIndex, int dataIndex)
    {
        if (dataIndex >= itemInfoCount)
            return;
        GameObject obj = itemObjList[objIndex];
        obj.SetActive(true);
        obj.name = dataIndex.ToString();
        UISuperGridItemCtrl ctrl;
        ctrl = obj.GetComponent<UISuperGridItemCtrl>();
        if (ctrl == null)
        {
            ctrl = obj.AddComponent<UISuperGridItemCtrl>();
        }
        ctrl.nDataIndex = dataIndex;
        UISuperGridItemInfo data = itemInfoList[dataIndex];
        // The grid's cell size is copied before SetInfo, so an override can replace it; varyHeight
        // layout and the collider below read what SetInfo leaves.
        ctrl.cellWidth = this.cellWidth;
        ctrl.cellHeight = this.cellHeight;
        ctrl.SetInfo(data);

        BoxCollider objCollider = obj.GetComponent<BoxCollider>();
        if (objCollider != null && reSizeBoxCliderByCell)
        {
            objCollider.size = new Vector3(ctrl.cellWidth, ctrl.cellHeight, objCollider.size.z);
        }
        // Until Reposition runs, mPosition is still zero from SetInfoList.
        obj.transform.localPosition = data.mPosition;
    }

    /// <summary>
    /// Scrolls to bring the entry into view, moves the selection flag to it and refreshes pooled
    /// objects. Out-of-range indices are logged and ignored.
    /// </summary>
    public void SelectItem(int dataIndex, bool bcenter = false)
    {
        if(dataIndex < 0 || dataIndex >= itemInfoCount)
        {
            Debug.LogError("SelectItem(" + dataIndex + ") failed, out of range 0-"+itemInfoCount);
            return;
        }
        if (dataIndex >= 0)
        {
            if (isHorizontally)
            {
                // Positions run along +x, so the negated x is compared with the negated offset;
                // the item width sets the far edge.
                float cx = -itemInfoList[dataIndex].mPosition.x;
                float width = cellWidth;
                if (varyHeight)
                {
                    // In varyHeight mode the pool has one object per entry in order, so dataIndex
                    // is also the slot.
                    width = itemObjList[dataIndex].GetComponent<UISuperGridItemCtrl>().cellWidth;
                }
                if (cx > -gridOffset)
                {//off screen right
                    // Moves by the gap between the item's position and the current offset.
                    float dy = cx + gridOffset;
                    scrollview.MoveRelative(new Vector3(dy, 0, 0));
                }
                else if (cx - width < -gridOffset - scrollview.panel.finalClipRegion.z)
                {//off screen left
                    float dy = cx - width + gridOffset + scrollview.panel.finalClipRegion.z;
                    scrollview.MoveRelative(new Vector3(dy, 0, 0));
                }
            }
            else
            {
                // Positions run down -y, so cy is the item's distance from the top.
                float cy = -itemInfoList[dataIndex].mPosition.y;
                float height = cellHeight;
                if (varyHeight)
                {
                    height = itemObjList[dataIndex].GetComponent<UISuperGridItemCtrl>().cellHeight;
                }
                if (cy < gridOffset)
                {//off screen top
                    float dy = cy - gridOffset;
                    scrollview.MoveRelative(new Vector3(0, dy, 0));
                }
                else if (cy + height > gridOffset + scrollview.panel.finalClipRegion.w)
                {//off screen bottom
                    // bcenter only affects this branch, halving the term built from gridOffset and
                    // the viewport height.
                    float dy = cy + height + (gridOffset - scrollview.panel.finalClipRegion.w) * (bcenter?0.5f:1);
                    scrollview.MoveRelative(new Vector3(0, dy, 0));
                }
            }
        }
        else
            scrollview.ResetPosition();
        // The old flag is cleared only if that index still lies inside the data.
        if (selectedIndex > -1 && selectedIndex < itemInfoCount)
            itemInfoList[selectedIndex].bSelectedState = false;
        selectedIndex = dataIndex;
        itemInfoList[dataIndex].bSelectedState = true;

        //更新界面选中
        foreach (var v in itemObjList)
        {
            // Only pooled objects are refreshed; entries bound later get the flag through the
            // UISuperGridItemInfo passed to SetInfo.
            var ctrl = v.GetComponent<UISuperGridItemCtrl>();
            if (ctrl.nDataIndex == selectedIndex)
                ctrl.SetSelectedState(true);
            else
                ctrl.SetSelectedState(false);
        }
    }

    /// <summary>
    /// Null when the entry is outside the data or the current window. Example: window starting at
    /// 6, entry 8 is slot 2.
    /// </summary>
    public GameObject GetItemObjectByDataIndex(int index)
    {
        if (index < 0 || index >= itemInfoCount)
            return null;
        int i = index - firstItemInfoIndex;
        if (i < 0 || i >= itemObjList.Count)
            return null;
        return itemObjList[i];
    }

    /// <summary>
    /// Replaces a payload without rebinding; the bound is the list length, which can exceed
    /// itemInfoCount.
    /// </summary>
    public void SetBaseData(int dataIndex, object data)
    {
        if(itemInfoList.Count > dataIndex)
        {
            itemInfoList[dataIndex].mDataBase = data;
        }
    }

    /// <summary>
    /// When true, Reposition adds a grid-wide collider and UIDragScrollView.
    /// </summary>
    public bool useGridCollider;
    UIScrollView _scrollview;
    /// <summary>
    /// gridOffset is the last clamped scroll distance; gridOffsetTop stays 0; gridOffsetBottom is
    /// set by Reposition.
    /// </summary>
    float gridOffset = 0, gridOffsetTop = 0, gridOffsetBottom = 0;
    BoxCollider gridCollider;
}

/// <summary>
/// Per-object component holding the bound index and cell size and forwarding NGUI click or press
/// events by SendMessage; subclasses display data by overriding SetInfo and SetSelectedState.
/// </summary>
public class UISuperGridItemCtrl : MonoBehaviour
{
    public int nDataIndex;
    public float cellWidth;
    public float cellHeight;


    //事件
    public GameObject handleObject;
    public string pressFunctionName;
    public string clickFunctionName;
    /// <summary>
    /// Setting one of the click or press names clears the other, so only one is forwarded.
    /// </summary>
    public void SetCallback(GameObject handle, string fun = null, bool isClickFun = true)
    {
        handleObject = handle;
        if (isClickFun)
        {
            clickFunctionName = fun;
            pressFunctionName = null;
        }
        else
        {
            clickFunctionName = null;
            pressFunctionName = fun;
        }
    }
    public virtual void OnClick()
    {
        if (handleObject != null && clickFunctionName != null)
        {
            // The handler receives this component and can read nDataIndex; DontRequireReceiver
            // keeps a missing method from raising an error.
            handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
        }
    }
    /// <summary>
    /// Sent on both press and release; the pressed value is not passed on.
    /// </summary>
    public virtual void OnPress(bool pressed)
    {
        if (handleObject != null && pressFunctionName != null)
        {
            handleObject.SendMessage(pressFunctionName, this, SendMessageOptions.DontRequireReceiver);
        }
    }
    /// <summary>
    /// Called by SetData on every bind with the entry's payload, position and selection flag.
    /// </summary>
    public virtual void SetInfo(UISuperGridItemInfo data) { }

    public virtual void SetSelectedState(bool tf) { }
}
/// <summary>
/// One entry: caller payload, position computed by Reposition and flag set by SelectItem.
/// </summary>
[Serializable]
public class UISuperGridItemInfo
{
    public object mDataBase;
    public Vector3 mPosition = Vector3.zero;
    public bool bSelectedState = false;
}
