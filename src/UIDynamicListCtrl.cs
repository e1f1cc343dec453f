using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// List that builds one item per data entry from itemTemplate, stacked from the top at itemHeight
/// apart, and hands each item its index and the whole data list (UIDynamicListItemCtrlBase.SetData).
/// Items are reused between calls; those past the count are hidden.
/// </summary>
public class UIDynamicListCtrl : MonoBehaviour
{
    public GameObject itemTemplate;
    public float itemHeight = 40f;

    [HideInInspector]
    public List<UIDynamicListItemCtrlBase> itemList = new List<UIDynamicListItemCtrlBase>();

    public void SetList(int count, object dataList)
    {
        if (itemTemplate != null && itemTemplate.transform.parent == transform)
        {
            itemTemplate.SetActive(false);
        }
        for (int i = 0; i < count; i++)
        {
            if (i >= itemList.Count)
            {
                GameObject obj = GameObject.Instantiate(itemTemplate);
                obj.transform.parent = transform;
                obj.transform.localScale = Vector3.one;
                itemList.Add(obj.GetComponent<UIDynamicListItemCtrlBase>());
            }
            UIDynamicListItemCtrlBase item = itemList[i];
            item.gameObject.SetActive(true);
            item.transform.localPosition = new Vector3(0f, -itemHeight * i, 0f);
            item.SetData(i, dataList);
        }
        for (int i = count; i < itemList.Count; i++)
        {
            itemList[i].gameObject.SetActive(false);
        }
    }
}
