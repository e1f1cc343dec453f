/*
 * Lists club members sorted by star record so that one of them can be picked to receive an item.
 * Opening needs a count and an item key as arguments. It registers InitGridData for member star
 * data, then sends the request for the player's own club, and closing removes the callback again.
 * A click on a row asks for confirmation, then sends the item with the stored count and key to
 * that member's uid and closes the panel.
 */
using UnityEngine;


public class ClubWarAllotPanel : UIPanelCtrlBase
{
    public UISuperGrid allotGrid;
    public GameObject allotItem;

    private int itemCount = 0;
    private long itemKey=0;
    protected override void _OnOpen(params object[] obj)
    {
        // Expects obj[0] to be a boxed int count and obj[1] a boxed long key; the unboxing casts
        // throw if the types differ.
        if (obj.Length > 1)
        {
            itemCount = (int)obj[0];
            itemKey = (long)obj[1];
        }
        else
        {
            Debug.LogError("obj's length is wrong!");
        }
        DynamicDataCenter.RequestData(EmDataType.ClubStarMembers, InitGridData);
        ClubfightCGMessage.CG_Club_Fight_Member_Star_Info( ClubDataCenter.clubInfo.id );
    }

    protected override void _OnClose()
    {
        base._OnClose();

        DynamicDataCenter.RemoveCallBack(EmDataType.ClubStarMembers, InitGridData);
    }
    
    private void InitGridData(params object[] paras)
    {
        if (paras.Length < 1)
        {
            Debug.LogError("paras is null");
            return;
        }
        GC_Club_Fight_Member_Star_Info_Msg starMemberInfoMsg = (GC_Club_Fight_Member_Star_Info_Msg)paras[0];
        starMemberInfoMsg.clubMemberList.Sort(CompareTo);

        allotGrid.SetInfoList(starMemberInfoMsg.clubMemberList, allotItem);
        allotGrid.SetCallBackFunction(gameObject, "OnClubMemberItemBtnClick");

    }
    /// <summary>
    /// Orders by clubFightStar in ascending order, so members with fewer stars come first.
    /// </summary>
    public int CompareTo(ClubMemberInfoBean me,ClubMemberInfoBean other)
    {
        return me.clubFightStar.CompareTo(other.clubFightStar);
    }

    public void OnClubMemberItemBtnClick(ClubWarAllotItem allotItem)
    {
        if (allotItem != null && allotItem.clubMemberInfo != null)
        {
            string tips = string.Format(StormLocalization.Get("ClubWar_AllotConfirm"),allotItem.clubMemberInfo.roleName);
            MUtils.ShowNotice(tips, () => { 
                ClubBossDataCenter.CurSellCount = itemCount;
                ClubbossCGMessage.CG_ClubBoss_Send_Item(itemKey,itemCount,allotItem.clubMemberInfo.uid); 
                CloseClick();
            });

        }
    }

    public void OnConfirmBtnClick()
    {
        
    }

    public void OnClick()
    {
        CloseClick();
    }
}
