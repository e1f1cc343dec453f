using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The kinds of red packet the player can send to the club, cheapest level first; a row's tap
/// sends one of its kind and the send reply closes the panel.
/// </summary>
public class ClubRedPacketSendChoosePanel : UIPanelCtrlBase
{
    public UIGrid grid;
    public GameObject chooseItem;

    private List<ClubFeeTemplateVO> feeList = new List<ClubFeeTemplateVO>();

    protected override void _OnOpen(params object[] obj)
    {
        StaticDataCenter.GetClubFeeTemplateVOByType(ref feeList, (int)ClubFeeTemplateVO.FEETYPE.COMMONTYPE);
        feeList.Sort(ClubRedPacketDataCenter.RedPackageSortFunc);
        // Rows of an earlier opening go before this opening's are added; they leave the grid at
        // once, as Destroy takes effect only at the frame's end and the grid would still count them.
        for (int i = grid.transform.childCount - 1; i >= 0; i--)
        {
            Transform row = grid.transform.GetChild(i);
            row.parent = null;
            Destroy(row.gameObject);
        }
        foreach (ClubFeeTemplateVO feeVO in feeList)
        {
            NGUITools.AddChild(grid.gameObject, chooseItem).GetComponent<ClubRedPacketSendChooseItem>().SetData(feeVO);
        }
        grid.Reposition();
    }
}
