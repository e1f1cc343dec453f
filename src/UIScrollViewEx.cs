/*
 * Extends an NGUI scroll view with jumps to the first item, the last item or a chosen item of a
 * UISuperGrid found among its children. Each public call first re-reads the grid's item list and
 * computes a target panel position. It then moves the panel there either at once or with a spring,
 * and marks as selected only the item whose data index matches the target. GetInViewMovement
 * supplies the target that brings one item just inside the visible clip area.
 */
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
[AddComponentMenu("NGUI/Interaction/Scroll View Ex")]
[ExecuteInEditMode]
public class UIScrollViewEx : UIScrollView
{
    /// <summary>
    /// Panel on this object; its local position is what every move changes, and its clip region
    /// bounds the visible area.
    /// </summary>
    private UIPanel scrollviewPanel;
    private UISuperGrid grid;

    /// <summary>
    /// Snapshot of grid.itemObjList, refreshed by LaunchChildren at the start of each public call
    /// so that items added or removed since then are seen.
    /// </summary>
    private GameObject[] children;

    void Start()
    {
        scrollviewPanel = gameObject.GetComponent<UIPanel>();
        grid = gameObject.GetComponentInChildren<UISuperGrid>();
        // Without a grid, each public method logs and returns without moving anything.
        if (grid == null)
        {
            TDDebug.LogUI(string.Format("GameObject:{0} has no UISuperGrid attached, So Cant support MoveToFirst,MoveToEnd,SelectItem Functions.", gameObject.name));
        }
    }

	public void MoveToFirst(bool withAnim = false)
    {
        if (grid == null)
        {
            TDDebug.LogUI(string.Format("GameObject:{0} has no UISuperGrid attached, So Cant support MoveToFirst Function.", gameObject.name));
            return;
        }
        LaunchChildren();
        if (children != null && children.Length > 0)
        {
            Vector3 relativePos = GetInViewMovement(children[0].transform);
            // Hold the axis that does not scroll at the panel's current value, so only the
            // scrolling axis changes.
            if (canMoveHorizontally) relativePos.y = scrollviewPanel.cachedTransform.localPosition.y;
            if (canMoveVertically) relativePos.x = scrollviewPanel.cachedTransform.localPosition.x;
            // The spring is given the absolute target, while MoveRelative needs the difference
            // from the current position.
            if (withAnim)
                SpringPanel.Begin(scrollviewPanel.cachedGameObject, relativePos, 6f);
            else
                MoveRelative(relativePos - scrollviewPanel.cachedTransform.localPosition);
        }
        foreach (GameObject obj in children)
        {
            UISuperGridItemCtrl ctrl = obj.GetComponent<UISuperGridItemCtrl>();
            if (ctrl == null)
            {
                TDDebug.LogUI(string.Format("UIScrollViewEx: child({0}) has no UISuperGridItemCtrl attached.",obj.name));
                continue;
            }
            // Selection compares the data index, not the array position, so the control holding
            // data 0 is chosen.
            if (ctrl.nDataIndex == 0)
                ctrl.SetSelectedState(true);
            else
                ctrl.SetSelectedState(false);
        }
    }

    public void MoveToEnd(bool withAnim = false)
    {
        if (grid == null)
        {
            TDDebug.LogUI(string.Format("GameObject:{0} has no UISuperGrid attached, So Cant support MoveToEnd Function.", gameObject.name));
            return;
        }
        LaunchChildren();
        if (children != null && children.Length > 0)
        {
            Vector3 relativePos = GetInViewMovement(children[children.Length-1].transform);
            if (canMoveHorizontally) relativePos.y = scrollviewPanel.cachedTransform.localPosition.y;
            if (canMoveVertically) relativePos.x = scrollviewPanel.cachedTransform.localPosition.x;
            if (withAnim)
                SpringPanel.Begin(scrollviewPanel.cachedGameObject
                , relativePos
                , 6f);
            else
                MoveRelative(relativePos - scrollviewPanel.cachedTransform.localPosition);
        }

        foreach (GameObject obj in children)
        {
            UISuperGridItemCtrl ctrl = obj.GetComponent<UISuperGridItemCtrl>();
            if (ctrl == null)
            {
                TDDebug.LogUI(string.Format("UIScrollViewEx: child({0}) has no UISuperGridItemCtrl attached.", obj.name));
                continue;
            }
            // Compares against children.Length-1, so with 5 items the control whose nDataIndex is
            // 4 is selected.
            if (ctrl.nDataIndex == children.Length-1)
                ctrl.SetSelectedState(true);
            else
                ctrl.SetSelectedState(false);
        }
    }

    /// <summary>
    /// Centres the item at array position selectindex in the view, but no farther than the first or
    /// last item allows. It then adds offset and selects the control whose nDataIndex equals
    /// selectindex.
    /// </summary>
    public void SelectItem( int selectindex, Vector3 offset
                            , bool withAnim = false)
    {
        if (grid == null)
        {
            TDDebug.LogUI(string.Format("GameObject:{0} has no UISuperGrid attached, So Cant support SelectItem Function.", gameObject.name));
            return;
        }
        LaunchChildren();

        if (children == null) return;
        // Out-of-range indexes fall back to the ends; those calls ignore offset and withAnim and
        // jump without animation.
        if (selectindex < 0)
        {
            MoveToFirst(false);
            return;
        }
        if (selectindex >= children.Length)
        {
            MoveToEnd(false);
            return;
        }

        //get panel bound's center-point world pos
        Vector3[] bound = scrollviewPanel.worldCorners;
        // Corners 0 and 2 are opposite corners of the panel, so their average is its centre.
        Vector3 pc = (bound[2]+bound[0]) * 0.5f;

        //get select-item's local pos in panel space
        Vector3 cc = scrollviewPanel.cachedTransform.InverseTransformPoint(children[selectindex].transform.position);

        //get panel center-point's local pos in panel space
        Vector3 pcInPanel = scrollviewPanel.cachedTransform.InverseTransformPoint(pc);

        // Shifting the panel by (centre - item) brings the item to the centre; with the item at
        // x=300, the centre at x=0 and the panel at x=0, the target is x=-300.
        Vector3 relativePos = pcInPanel - cc + scrollviewPanel.cachedTransform.localPosition;
        Vector3 candidatepos = scrollviewPanel.cachedTransform.localPosition;

        if (canMoveHorizontally)
        {
            relativePos.y = scrollviewPanel.cachedTransform.localPosition.y;
            // A rightward move brings items in from the left, so the target is capped at the
            // position that just shows the first item; this stops centring from scrolling past the
            // start.
            if (relativePos.x > scrollviewPanel.cachedTransform.localPosition.x)
            {//toward right slide,left out view items
                candidatepos = GetInViewMovement(children[0].transform);
                if(candidatepos.x<relativePos.x)
                    relativePos = candidatepos;
            }
            else if (relativePos.x < scrollviewPanel.cachedTransform.localPosition.x)
            {//toward left slide,right out view items
                // Leftward, the limit is the position that just shows the last item; the whole
                // candidate vector replaces the target.
                candidatepos = GetInViewMovement(children[children.Length-1].transform);
                if (candidatepos.x > relativePos.x)
                    relativePos = candidatepos;
            }
        }
        if (canMoveVertically)
        {
            relativePos.x = scrollviewPanel.cachedTransform.localPosition.x;
            // Vertically the roles swap: moving up reveals lower items and is bounded by the last
            // item, moving down by the first.
            if (relativePos.y > scrollviewPanel.cachedTransform.localPosition.y)
            {//down slide ,top out-view items
                candidatepos = GetInViewMovement(children[children.Length-1].transform);
                if (candidatepos.y < relativePos.y)
                    relativePos = candidatepos;
            }
            else if (relativePos.y < scrollviewPanel.cachedTransform.localPosition.y)
            {//up slide,down out-view items
                candidatepos = GetInViewMovement(children[0].transform);
                if (candidatepos.y > relativePos.y)
                    relativePos = candidatepos;
            }
        }

        // Offset is added after the limits, so it can move the panel beyond them.
        relativePos += offset;
        
        if (withAnim)
            SpringPanel.Begin(scrollviewPanel.cachedGameObject
                          , relativePos
                          , 6f);
        else
            MoveRelative(relativePos - scrollviewPanel.cachedTransform.localPosition);
        //set selection
        foreach (GameObject obj in children)
        {
            UISuperGridItemCtrl ctrl = obj.GetComponent<UISuperGridItemCtrl>();
            if (ctrl == null)
            {
                TDDebug.LogUI(string.Format("UIScrollViewEx: child({0}) has no UISuperGridItemCtrl attached.", obj.name));
                continue;
            }
            if (ctrl.nDataIndex == selectindex)
                ctrl.SetSelectedState(true);
            else
                ctrl.SetSelectedState(false);
        }
    }

    /// <summary>
    /// Copies the list into an array so later steps index a fixed snapshot.
    /// </summary>
    private void LaunchChildren()
    {
        children = grid.itemObjList.ToArray();
    }

    /// <summary>
    /// Returns the panel local position at which the child's widget bounds would fit inside the
    /// visible clip area, using the offset NGUIMath.ConstrainRect reports for that box.
    /// </summary>
    private Vector2 GetInViewMovement(Transform child)
    {
        Bounds bound = NGUIMath.CalculateRelativeWidgetBounds(scrollviewPanel.cachedTransform, child, false, true);

        Vector3 constraint = bound.min;
        Vector3 constraint2 = bound.max;

        // finalClipRegion holds the centre in x,y and the size in z,w; a region (0,0,400,300)
        // gives corners (-200,-150) and (200,150).
        Vector4 clipregion = scrollviewPanel.finalClipRegion;
        float hw = clipregion.z * 0.5f;
        float hh = clipregion.w * 0.5f;

        Vector2 c1 = new Vector2(constraint.x, constraint.y);
        Vector2 c2 = new Vector2(constraint2.x, constraint2.y);

        Vector2 f1 = new Vector2(clipregion.x - hw, clipregion.y - hh);
        Vector2 f2 = new Vector2(clipregion.x + hw, clipregion.y + hh);

        // With soft clipping the faded border is excluded, so the item ends up in the unfaded
        // area; softness (10,10) narrows the example to (-190,-140)..(190,140).
        if (scrollviewPanel.clipping == UIDrawCall.Clipping.SoftClip)
        {
            f1.x += scrollviewPanel.clipSoftness.x;
            f1.y += scrollviewPanel.clipSoftness.y;
            f2.x -= scrollviewPanel.clipSoftness.x;
            f2.y -= scrollviewPanel.clipSoftness.y;
        }

        Vector3 offset = NGUIMath.ConstrainRect(c1, c2, f1, f2);

        // For offsets longer than one unit, the axis the view does not scroll along is zeroed so
        // the move stays on the scroll axis.
        if (offset.magnitude > 1f)
        {
            if (canMoveVertically)
                offset.x = 0f;
            if (canMoveHorizontally)
                offset.y = 0f;
        }

        Vector3 pos = scrollviewPanel.cachedTransform.localPosition + offset;
        // Rounding keeps the panel on whole units.
        pos.x = Mathf.Round(pos.x);
        pos.y = Mathf.Round(pos.y);

        // The return type is Vector2, so z is dropped and callers receive z=0.
        return pos;
    }
}
