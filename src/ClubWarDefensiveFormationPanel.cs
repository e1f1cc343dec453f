/*
 * Lists a club's members together with their defensive heroes. On open it takes a
 * GC_Club_Fight_Member_Detail_Info_Msg from the first open argument, or generated test data in
 * debug mode. It sorts members by position and each member's heroes by pvpIndex, then hands the
 * list to the grid, which builds one ClubWarDefensiveFormationItemCtrl row per member.
 */
using UnityEngine;

/// <summary>
/// 防守阵容
/// </summary>
public class ClubWarDefensiveFormationPanel : UIPanelCtrlBase
{
    [Tooltip("列表")]
    public UISuperGrid listGrid;

    [Tooltip("盟友信息Item")]
    public ClubWarDefensiveFormationItemCtrl itemPrefab;

    protected override void _OnOpen(params object[] obj)
    {
        if (ClubWarDebugTool.isInDebugMode)
        {
            SetData(DebugData());
        } else
        {
            // The cast uses as, so an argument of another type gives null and SetData throws.
            SetData(obj[0] as GC_Club_Fight_Member_Detail_Info_Msg);
        }
    }

    protected override void _OnClose()
    {
    }

    /// <summary>
    /// 获取调试数据
    /// </summary>
    /// <returns></returns>
    private GC_Club_Fight_Member_Detail_Info_Msg DebugData()
    {
        Debug.LogError("查看公会阵容，使用测试数据");

        GC_Club_Fight_Member_Detail_Info_Msg msg = new GC_Club_Fight_Member_Detail_Info_Msg();

        for (int i = 0; i < 10; i++)
        {
            ClubFightMemberDetailInfo memberInfo = new ClubFightMemberDetailInfo();

            memberInfo.Name = "萌新" + i;
            // Test members get a random position from 0 to 99, and petId i % 7 leaves members 0
            // and 7 without a pet. Member 0 gets the player's own roleKey so the self mark shows.
            // Hero counts are maxFormationSize minus i % 3; with a size of 5 that gives 5, 4, 3, 5
            // and so on.
            memberInfo.position = (byte)Random.Range(0, 100);
            memberInfo.petId = i % 7;

            if (i == 0)
            {
                memberInfo.Uid = RoleDataCenter.roleInfoData.roleInfoBean.roleKey;
            }

            for (int j = 0; j < (StaticDataCenter.maxFormationSize - i % 3); j++)
            {
                ClubFightCityHeroInfo heroInfo = new ClubFightCityHeroInfo();

                heroInfo.heroId = 521051;
                heroInfo.lv = 50 + i;
                heroInfo.star = 4;
                heroInfo.stepLv = 6;
                heroInfo.status = (byte)(i % 2);

                memberInfo.heroList.Add(heroInfo);
            }

            msg.ClubMemberInfo.Add(memberInfo);
        }

        return msg;
    }

    public void SetData(GC_Club_Fight_Member_Detail_Info_Msg msg)
    {
        // Both sorts work in place on the message's own lists, so the caller's message is
        // reordered.
        msg.ClubMemberInfo.Sort(SortByPosition);

        foreach (ClubFightMemberDetailInfo memberInfo in msg.ClubMemberInfo)
        {
            memberInfo.heroList.Sort(SortHeroByPosition);
        }

        listGrid.SetInfoList(msg.ClubMemberInfo, itemPrefab.gameObject);
    }

    /// <summary>
    /// Public so the city panel orders heroes the same way, by ascending pvpIndex.
    /// </summary>
    public static int SortHeroByPosition(ClubFightCityHeroInfo hero1, ClubFightCityHeroInfo hero2)
    {
        return hero1.pvpIndex.CompareTo(hero2.pvpIndex);
    }

    private static int SortByPosition(ClubFightMemberDetailInfo info1, ClubFightMemberDetailInfo info2)
    {
        return info1.position.CompareTo(info2.position);
    }

    /// <summary>
    /// 帮助按钮点击事件
    /// </summary>
    public void OnHelpBtnClicked()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("ClubWarDefensiveFormationPanel_Help"));
    }
}
