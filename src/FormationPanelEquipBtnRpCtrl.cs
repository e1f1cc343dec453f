/*
 * Mirrors, on the formation's equipment button, whether the assigned lineup item shows its
 * better-equipment red point. It rechecks every fifth frame once an item is set.
 */
using UnityEngine;

/// <summary>
/// 布阵面板底部的换装备的按钮 有没有好装备 的红点控制类，
/// 当需要更新时调用这个类的Update()方法或直接@调用SetRedPoint方法
/// </summary>
public class FormationPanelEquipBtnRpCtrl : MonoBehaviour {

    public GameObject redPoint;

    ArenaUpHeroItemCtrl itemCtrl;

    void Start()
    {

    }

    int i;

	// Update is called once per frame
	void Update () 
    {
        if (itemCtrl == null)
        {
            return;
        }

        // This frame counter throttles the scan of the item's red-point components.
        i++;
        if (i >= 5)
        {
            SetRedPoint();
            i = 0;
        }
	}

    void SetRedPoint()
    {
        if (itemCtrl == null)
            return;

        UIRedPoint[] redpoints = itemCtrl.GetComponents<UIRedPoint>();
        bool result = false;

        foreach (UIRedPoint r in redpoints)
        {
            // Matches per-position keys, such as those the lineup creator builds from
            // FormationHeroHasBetterEquip plus the slot number, but only while their image is
            // shown.
            if (r.eventkey.Contains(EmRedPointType.FormationHeroHasBetterEquip.ToString())
                && r.redPointImage.activeSelf)
            {
                result = true;
                break;
            }
        }

        redPoint.SetActive(result);
    }

    public void SetUpHeroItemCtrl(ArenaUpHeroItemCtrl ctrl)
    {
        itemCtrl = ctrl;
        // Setting the counter to 5 makes the very next Update refresh at once.
        i = 5;
    }
}
