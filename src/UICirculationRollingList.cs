using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list that keeps rolling upwards through its entries and starts again from the first after the
/// last: showCount rows of itemHeight are on view, built from itemTemplate
/// (UICirculationRollingListItemBase); a row leaving the top comes back at the bottom with the
/// next entry. A list that fits in view stands still. Stop halts the rolling.
/// </summary>
public class UICirculationRollingList : MonoBehaviour
{
    public GameObject itemTemplate;
    public int showCount = 3;
    public float itemHeight = 40f;
    public float speed = 20f;

    List<UICirculationRollingListItemBase> rows = new List<UICirculationRollingListItemBase>();
    object dataList;
    int dataCount;
    int nextDataIndex;
    float offset;
    bool rolling;

    public void SetList(int count, object dataList)
    {
        this.dataList = dataList;
        dataCount = count;
        offset = 0f;
        if (itemTemplate != null && itemTemplate.transform.parent == transform)
        {
            itemTemplate.SetActive(false);
        }
        // One row more than the view, so the next entry is ready below it while rolling.
        int rowCount = count > showCount ? showCount + 1 : count;
        for (int i = 0; i < rowCount; i++)
        {
            if (i >= rows.Count)
            {
                GameObject obj = GameObject.Instantiate(itemTemplate);
                obj.transform.parent = transform;
                obj.transform.localScale = Vector3.one;
                rows.Add(obj.GetComponent<UICirculationRollingListItemBase>());
            }
            rows[i].gameObject.SetActive(true);
            rows[i].transform.localPosition = new Vector3(0f, -itemHeight * i, 0f);
            rows[i].SetData(i, dataList);
        }
        for (int i = rowCount; i < rows.Count; i++)
        {
            rows[i].gameObject.SetActive(false);
        }
        nextDataIndex = rowCount % (count > 0 ? count : 1);
        rolling = count > showCount;
    }

    public void Stop()
    {
        rolling = false;
    }

    void Update()
    {
        if (!rolling)
        {
            return;
        }
        offset += speed * Time.deltaTime;
        if (offset >= itemHeight)
        {
            // The top row has left the view: it goes to the bottom with the next entry.
            offset -= itemHeight;
            UICirculationRollingListItemBase top = rows[0];
            rows.RemoveAt(0);
            rows.Insert(showCount, top);
            top.SetData(nextDataIndex, dataList);
            nextDataIndex = (nextDataIndex + 1) % dataCount;
        }
        for (int i = 0; i <= showCount; i++)
        {
            rows[i].transform.localPosition = new Vector3(0f, -itemHeight * i + offset, 0f);
        }
    }
}
