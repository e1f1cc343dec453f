using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Horizontal carousel that wraps around: one item per data entry, the item in the centre is the
/// current one (SetSelectState(true)), the others are placed to either side, the list repeating
/// past both ends. Dragging turns it; on release it settles on the nearest item.
/// </summary>
public class UIScrollLoopCtrl : MonoBehaviour
{
    public float itemWidth = 300f;
    public float snapSpeed = 10f;

    [HideInInspector]
    public List<UIScrollLoopItemCtrlBase> itemList = new List<UIScrollLoopItemCtrlBase>();

    [HideInInspector]
    public int centerIndex = -1;

    int count;
    float position;     // in items: 1.5 puts the centre halfway between items 1 and 2
    bool pressed;

    /// <summary>Builds an item per entry from itemPrefab and turns item centerIndex to the centre.</summary>
    public void Set(IList dataList, GameObject itemPrefab, int centerIndex)
    {
        count = dataList == null ? 0 : dataList.Count;
        for (int i = 0; i < count; i++)
        {
            if (i >= itemList.Count)
            {
                GameObject obj = GameObject.Instantiate(itemPrefab);
                obj.transform.parent = transform;
                obj.transform.localScale = Vector3.one;
                itemList.Add(obj.GetComponent<UIScrollLoopItemCtrlBase>());
            }
            itemList[i].gameObject.SetActive(true);
            itemList[i].dataIndex = i;
            itemList[i].SetDataInfo(dataList[i]);
        }
        for (int i = count; i < itemList.Count; i++)
        {
            itemList[i].gameObject.SetActive(false);
        }
        this.centerIndex = -1;
        if (count > 0)
        {
            position = Wrap(centerIndex);
            Layout();
            SetCenter(Wrap(centerIndex));
        }
    }

    int Wrap(int index)
    {
        return ((index % count) + count) % count;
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
        position -= delta.x / itemWidth;
        Layout();
        SetCenter(Wrap(Mathf.RoundToInt(position)));
    }

    void Update()
    {
        if (pressed || count == 0)
        {
            return;
        }
        float target = Mathf.Round(position);
        if (position != target)
        {
            position = Mathf.Abs(position - target) < 0.001f ? target : Mathf.Lerp(position, target, Mathf.Clamp01(Time.deltaTime * snapSpeed));
            Layout();
        }
    }

    void Layout()
    {
        for (int i = 0; i < count; i++)
        {
            // The item's distance from the centre, taken the short way round the loop.
            float d = i - position;
            d -= Mathf.Floor((d + count / 2f) / count) * count;
            itemList[i].transform.localPosition = new Vector3(d * itemWidth, 0f, 0f);
        }
    }

    void SetCenter(int index)
    {
        if (index == centerIndex)
        {
            return;
        }
        centerIndex = index;
        for (int i = 0; i < count; i++)
        {
            itemList[i].SetSelectState(i == index);
        }
    }
}
