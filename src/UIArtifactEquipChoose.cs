/*
 * Shows a grid of choosable artifact items, or an empty-state object when the list is null or
 * empty. Open activates the object and fills the grid; Close hides it and clears the grid's
 * objects.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIArtifactEquipChoose : MonoBehaviour
{
    public UISuperGrid artifactGrid;
    public GameObject artifactPrefab;
    public GameObject emptyObj;

    private int maxNum = 0;

    public void Open(List<ItemInfo> equipList)
    {
        gameObject.SetActive(true);
        RefreshData(equipList, artifactPrefab);
    }

    public void Close()
    {
        gameObject.SetActive(false);
        artifactGrid.ClearObjList(true);
    }

    void RefreshData(List<ItemInfo> list, GameObject perfab)
    {
        // The grid is left untouched in the empty case, so it keeps whatever it held before.
        if (list == null || list.Count == 0 )
        {
            emptyObj.gameObject.SetActive(true);
            return;
        }

        emptyObj.gameObject.SetActive(false);
        artifactGrid.SetInfoList<ItemInfo>(list, perfab);
    }
}
