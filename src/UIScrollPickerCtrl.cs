/*
 * Rows hang downward from a scroll offset: Set builds or reuses rows and selects one, dragging
 * moves the offset within the list's ends and moves the selection to the nearest row, and Update
 * eases the offset back onto the selected row once the press ends. Drag and Update do nothing
 * while the list is empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Vertical picker: one row per data entry, the row in the centre is the selected one. Dragging
/// scrolls the rows; on release they settle on the nearest row. Each change of selection is
/// reported to onSelectChanged.
/// </summary>
public class UIScrollPickerCtrl : MonoBehaviour
{
    public float itemHeight = 60f;
    public float snapSpeed = 10f;

    public OnScrollPickerSelectChanged onSelectChanged;

    [HideInInspector]
    public List<UIScrollPickerItemCtrlBase> itemList = new List<UIScrollPickerItemCtrlBase>();

    [HideInInspector]
    public int selectIndex = -1;

    int count;
    /// <summary>
    /// Row i sits at y = offset - i * itemHeight, so the centred row is offset / itemHeight; offset
    /// 120 with itemHeight 60 centres row 2.
    /// </summary>
    float offset;
    bool pressed;

    /// <summary>Builds a row per entry from itemPrefab and selects row selectIndex.</summary>
    public void Set(IList dataList, GameObject itemPrefab, int selectIndex)
    {
        count = dataList == null ? 0 : dataList.Count;
        for (int i = 0; i < count; i++)
        {
            if (i >= itemList.Count)
            {
                GameObject obj = GameObject.Instantiate(itemPrefab);
                obj.transform.parent = transform;
                obj.transform.localScale = Vector3.one;
                itemList.Add(obj.GetComponent<UIScrollPickerItemCtrlBase>());
            }
            itemList[i].gameObject.SetActive(true);
            itemList[i].SetInfo(new UIScrollPickerItemInfo { index = i, mDataBase = dataList[i] });
        }
        for (int i = count; i < itemList.Count; i++)
        {
            itemList[i].gameObject.SetActive(false);
        }
        // Cleared so the next SetSelectIndex is never skipped, and onSelectChanged fires after
        // each rebuild even if the same row is chosen.
        this.selectIndex = -1;
        if (count > 0)
        {
            // An index out of range picks the nearest end: 7 with 5 rows selects row 4.
            Select(Mathf.Clamp(selectIndex, 0, count - 1));
        }
    }

    public void Select(int index)
    {
        offset = index * itemHeight;
        Layout();
        SetSelectIndex(index);
    }

    void OnPress(bool isPressed)
    {
        pressed = isPressed;
    }

    void OnDrag(Vector2 delta)
    {
        if (count == 0)
        {
            return;
        }
        // The clamp stops the rows before the first and last row; an upward drag raises the
        // offset.
        offset = Mathf.Clamp(offset + delta.y, 0f, (count - 1) * itemHeight);
        Layout();
        // With itemHeight 60, offset 95 gives 1.58, which rounds to row 2.
        SetSelectIndex(Mathf.RoundToInt(offset / itemHeight));
    }

    void Update()
    {
        if (pressed || count == 0)
        {
            return;
        }
        float target = selectIndex * itemHeight;
        if (offset != target)
        {
            // Within half a unit it jumps to the target, since Lerp alone would only approach it.
            offset = Mathf.Abs(offset - target) < 0.5f ? target : Mathf.Lerp(offset, target, Mathf.Clamp01(Time.deltaTime * snapSpeed));
            Layout();
        }
    }

    void Layout()
    {
        for (int i = 0; i < count; i++)
        {
            itemList[i].transform.localPosition = new Vector3(0f, offset - i * itemHeight, 0f);
        }
    }

    void SetSelectIndex(int index)
    {
        if (index == selectIndex)
        {
            return;
        }
        selectIndex = index;
        for (int i = 0; i < count; i++)
        {
            itemList[i].SetSelected(i == index);
        }
        if (onSelectChanged != null)
        {
            onSelectChanged(itemList[index], index);
        }
    }
}
