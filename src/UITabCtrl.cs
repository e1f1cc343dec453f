using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Row of tab cells; one is selected at a time. Each selection is reported as
/// handleFunction(index) (OnTabSelected by default) to handleObject, or up the hierarchy when no
/// handleObject is set. With checkFunction set, a click is first sent there instead, and the owner
/// calls SelectTab itself once the tab may open.
/// </summary>
public class UITabCtrl : MonoBehaviour
{
    public List<UITabCellCtrl> cellList = new List<UITabCellCtrl>();

    public GameObject handleObject;
    public string handleFunction = "OnTabSelected";
    public string checkFunction;

    [HideInInspector]
    public int curSelect = -1;

    bool inited;

    protected virtual void Awake()
    {
        Init();
    }

    void Init()
    {
        if (inited)
        {
            return;
        }
        inited = true;
        for (int i = 0; i < cellList.Count; i++)
        {
            cellList[i].index = i;
            cellList[i].tabCtrl = this;
        }
    }

    public virtual void SelectTab(int index)
    {
        Init();
        for (int i = 0; i < cellList.Count; i++)
        {
            cellList[i].Select(i == index);
        }
        curSelect = index;
        Send(handleFunction, index);
    }

    public void OnCellClicked(int index)
    {
        Init();
        if (!string.IsNullOrEmpty(checkFunction))
        {
            Send(checkFunction, index);
        }
        else
        {
            SelectTab(index);
        }
    }

    public void CancleAllCheck()
    {
        Init();
        for (int i = 0; i < cellList.Count; i++)
        {
            cellList[i].Select(false);
        }
        curSelect = -1;
    }

    public void SetBtnVisable(int index, bool visable)
    {
        cellList[index].gameObject.SetActive(visable);
    }

    public EmTabIndices GetCellStringIndex(int index)
    {
        return cellList[index].stringIndex;
    }

    void Send(string function, int index)
    {
        if (string.IsNullOrEmpty(function))
        {
            return;
        }
        if (handleObject != null)
        {
            handleObject.SendMessage(function, index, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            SendMessageUpwards(function, index, SendMessageOptions.DontRequireReceiver);
        }
    }
}
