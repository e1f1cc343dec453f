using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Vertical list of collapsible rows made from itemTemplate, one per data entry, stacked by their
/// current heights. A click on a row's title bar is sent to the owner as
/// clickFunction(row); unless the owner expands rows itself (manualExpand), the list first expands
/// the clicked row.
/// </summary>
public class UICollapsibleListCtrl : MonoBehaviour
{
    public GameObject itemTemplate;

    [HideInInspector]
    public List<UICollapsibleListItemCtrlBase> itemList = new List<UICollapsibleListItemCtrlBase>();

    GameObject handleObject;
    string clickFunction;
    bool manualExpand;

    /// <summary>
    /// Fills count rows from userData. Row selectIndex starts expanded unless collapseAll;
    /// with manualExpand the list leaves expanding to the owner's click handler.
    /// </summary>
    public void Set(int count, object userData, int selectIndex = -1, bool manualExpand = false, bool collapseAll = false)
    {
        this.manualExpand = manualExpand;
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
                itemList.Add(obj.GetComponent<UICollapsibleListItemCtrlBase>());
            }
            UICollapsibleListItemCtrlBase item = itemList[i];
            item.gameObject.SetActive(true);
            item.listCtrl = this;
            item.myIndex = i;
            item.SetData(i, userData);
            item.isCollapsed = collapseAll || i != selectIndex;
            if (item.content != null)
            {
                item.content.SetActive(!item.isCollapsed);
            }
        }
        for (int i = itemList.Count - 1; i >= count; i--)
        {
            GameObject.Destroy(itemList[i].gameObject);
            itemList.RemoveAt(i);
        }
        Reposition();
    }

    public void SetCallBackFunction(GameObject handle, string function)
    {
        handleObject = handle;
        clickFunction = function;
    }

    /// <summary>Collapses or expands row index at once.</summary>
    public void Collapsible(int index, bool collapse)
    {
        if (index >= 0 && index < itemList.Count)
        {
            itemList[index].SetCollapsed(collapse);
        }
    }

    public void OnItemClicked(UICollapsibleListItemCtrlBase item)
    {
        if (!manualExpand && item.isCollapsed)
        {
            item.ClickTitleBar();
        }
        if (handleObject != null && !string.IsNullOrEmpty(clickFunction))
        {
            handleObject.SendMessage(clickFunction, item, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void Reposition()
    {
        float y = 0f;
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].transform.localPosition = new Vector3(0f, y, 0f);
            y -= itemList[i].height;
        }
    }
}
