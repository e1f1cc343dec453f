/*
 * Recycles a fixed set of grid items for endless scrolling. SetItems records the widgets in layout
 * order, and Awake caches the cell size and axis from the UIGrid. Each LateUpdate moves one item
 * from the hidden end to just past the visible end, then reorders itemList so it still matches the
 * layout order.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(UIGrid))]
public class LoopScrollView : MonoBehaviour
{

    public string perfix = string.Empty;
    public List<UIWidget> itemList = new List<UIWidget>();

    private Vector4 posParam;

    void Awake()
    {
        UIGrid grid = GetComponent<UIGrid>();
        float cellW = grid.cellWidth;
        float cellH = grid.cellHeight;
        // z is 1 only for a horizontal grid and w only for a vertical one, so the LateUpdate
        // offset moves along a single axis.
        posParam = new Vector4(cellW, cellH, grid.arrangement == UIGrid.Arrangement.Horizontal ? 1 : 0,
      grid.arrangement == UIGrid.Arrangement.Vertical ? 1 : 0);
    }

    public void SetItems(List<GameObject> obj)
    {
        itemList.Clear();

        for (int i = 0; i < obj.Count; i++)
        {
            Transform tempT = obj[i].transform;
            UIWidget w = tempT.GetComponent<UIWidget>();
            // Items get a three-digit index, so with perfix "item" the third widget is named
            // "item_002".
            w.name = string.Format("{0}_{1:D3}", perfix, itemList.Count);
            itemList.Add(w);
        }
    }

    void LateUpdate()
    {
        if (itemList.Count > 1)
        {
            int needJustifyItemIndex = -1;
            int placeIndex = -1;
            int dir = 0;
            bool firstIsItem = itemList[0].isVisible;
            bool lastIsVisiable = itemList[itemList.Count - 1].isVisible;
            // When both ends are visible or both are hidden, nothing moves this frame.
            if (firstIsItem == lastIsVisiable)
                return;
            if (firstIsItem)
            {
                needJustifyItemIndex = itemList.Count - 1;
                placeIndex = 0;
                dir = -1;
            }
            else if (lastIsVisiable)
            {
                needJustifyItemIndex = 0;
                placeIndex = itemList.Count - 1;
                dir = 1;
            }

            if (needJustifyItemIndex > -1)
            {
                UIWidget tempW = itemList[needJustifyItemIndex];
                // With a horizontal cellWidth of 100, a visible first item gives dir -1 and an
                // offset of (-100, 0, 0), so the last item lands left of the first. A vertical
                // cellHeight of 80 puts it 80 above.
                var offset = new Vector3(dir * posParam.x * posParam.z, -dir * posParam.y * posParam.w, 0);
                tempW.cachedTransform.localPosition = (itemList[placeIndex].cachedTransform.localPosition + offset);
                itemList.RemoveAt(needJustifyItemIndex);
                itemList.Insert(placeIndex, tempW);
            }
        }
    }
}
