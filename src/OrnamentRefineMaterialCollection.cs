/*
 * Fills the material slots for one refine step and records whether the player owns enough of each.
 * SetData uses slot 0 for the template's regular material and slot 1, only when the template asks
 * for copies of the ornament itself, for those copies. Slots beyond the ones in use are hidden.
 * The two enough flags and the two ID/type pairs are left public for the refine panel to read
 * after SetData.
 */
using UnityEngine;
using System.Collections.Generic;
public class OrnamentRefineMaterialCollection : MonoBehaviour
{
    /// <summary>
    /// 精炼所需的点的位置
    /// 如果只一个消耗的话，需要在位
    /// 如果消耗两个的话，需要在左下和右下的位置
    /// 如果消耗3个的话，需要再左下，中，右下的位置
    /// 以此类推
    /// </summary>
    private Vector3 PosCenterVec = new Vector3(63f, -160f, 0f);
    private Vector3 PosLeftTopVec = new Vector3(-115 - 40, 89f, 0f);
    private Vector3 PosLeftDownVec = new Vector3(-235f, -110f, 0f);
    private Vector3 PosRightTopVec = new Vector3(279f, 89f, 0f);
    private Vector3 PosRightDownVec = new Vector3(370f, -110f, 0f);
    public List<OrnamentRefineMaterialItem> ornamentItems;

    private OrnamentDataInfo ornamentData;
    private RefineTemplateVO refineTempData;

    [HideInInspector]
    public object[] ConsumeOtherMaterial = new object[2];
    [HideInInspector]
    public object[] ConsumeSelfMaterial = new object[2];

    [HideInInspector]
    public bool isConsumeOtherMaterialEnough;
    [HideInInspector]
    public bool isConsumeSelfMaterialEnough;

    /// <summary>
    /// The count last laid out by ReRankPosition. It starts at -1, so the first call always lays
    /// items out.
    /// </summary>
    private int preShowItemNum = -1;


    /// <summary>
    /// 设置精炼数据
    /// </summary>
    /// <param name="refineTemp"></param>
    public void SetData(RefineTemplateVO refineTemp, OrnamentDataInfo serverData)
    {
        refineTempData = refineTemp;
        this.ornamentData = serverData;
        int itemNum = 2;
        // Both flags start true, so a null template reports everything as enough while hiding
        // every slot.
        isConsumeOtherMaterialEnough = true;
        isConsumeSelfMaterialEnough = true;
        if (refineTempData != null)
        {
                isConsumeOtherMaterialEnough = ornamentItems[0].SetConsumeMaterialItemInfo(refineTempData.itmeNum, refineTempData.itmeType, refineTempData.itmeID, ornamentData.OrnamentBagInfo);
                ConsumeOtherMaterial = new object[] { refineTempData.itmeID, refineTempData.itmeType };

            // A positive ornaments count means the refine also uses up copies of this same
            // ornament, looked up as item kind 14. Otherwise only one slot is shown and the
            // self-material array is left unchanged.
            if (refineTempData.ornaments > 0)
            {
                isConsumeSelfMaterialEnough = ornamentItems[1].SetConsumeMaterialItemInfo(refineTempData.ornaments, 14, ornamentData.ornamentsTempVO.ornamentsID, ornamentData.OrnamentBagInfo);
                ConsumeSelfMaterial = new object[] { ornamentData.ornamentsTempVO.ornamentsID, 14 };
            }
            else
            {
                itemNum--;
            }

            // Shows the first itemNum slots and hides the rest, e.g. itemNum 1 shows only slot 0.
            for (int i = 0; i < ornamentItems.Count; i++)
                ornamentItems[i].gameObject.SetActive(i < itemNum);
        }
        else
        {
            for (int i = 0; i < ornamentItems.Count; i++)
                ornamentItems[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 根据碎片个数重新对碎片的位置进行排序
    /// </summary>
    /// <param name="num"></param>
    private void ReRankPosition( int num)
    {
        // Repeating the same count does nothing, so positions are only rewritten when the count
        // changes. A count of 0 moves nothing, and counts above 5 only update the cache.
        if (preShowItemNum == num)//判断前后两次的显示个数是否相等
        {
            return;
        }
        preShowItemNum = num;
        if (num == 0)
        {
        }
        else if (num == 1)
        {
            ornamentItems[0].transform.localPosition = PosCenterVec;
        }
        else if (num == 2)
        {
            // Each layout reads items 0 to num - 1 directly, so ornamentItems must hold at least
            // num entries.
            ornamentItems[0].transform.localPosition = PosLeftDownVec;
            ornamentItems[1].transform.localPosition = PosRightDownVec;
        }
        else if (num == 3)
        {
            ornamentItems[0].transform.localPosition = PosLeftDownVec;
            ornamentItems[1].transform.localPosition = PosCenterVec;
            ornamentItems[2].transform.localPosition = PosRightDownVec;
        }
        else if (num == 4)
        {
            ornamentItems[0].transform.localPosition = PosLeftDownVec;
            ornamentItems[1].transform.localPosition = PosRightDownVec;
            ornamentItems[2].transform.localPosition = PosLeftTopVec;
            ornamentItems[3].transform.localPosition = PosRightTopVec;
        }
        else if (num == 5)
        {
            ornamentItems[0].transform.localPosition = PosLeftDownVec;
            ornamentItems[1].transform.localPosition = PosRightDownVec;
            ornamentItems[2].transform.localPosition = PosCenterVec;
            ornamentItems[3].transform.localPosition = PosLeftTopVec;
            ornamentItems[4].transform.localPosition = PosRightTopVec;
        }
    }
}
