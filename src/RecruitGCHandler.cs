/// <summary>
/// 招募
/// </summary>
public class RecruitGCHandler
{

    public RecruitGCHandler()
    {
    }

    /// <summary>
    /// 所有招募信息
    /// </summary>
    public static void GC_Show_Recruit(GC_Show_Recruit_Msg msg)
    {
        RecruitDataCenter.ShowRecruit(msg);
        RedPointManager.GetInstance().RecruitCanFree();
        // Index Senior is read from the list, so the list must hold an entry at that index
        // or this throws.
        NotificationManager.GetInstance().NotifyFreeRecruit(msg.recruitList[(int)EmRecruitType.Senior].freeCdTime);
    }

    /// <summary>
    /// 英雄特别招募 指定招英雄
    /// </summary>
    public static void GC_Hero_Recruit_Specially(GC_Hero_Recruit_Specially_Msg msg)
    {
        // 获取特别招募_最终招到的英雄
        DynamicDataCenter.ReceiveData(EmDataType.RECRUIT_SPECIALLY_HERO, new object[] { msg });
    }
    /// <summary>
    /// 英雄招募,返回招到的英雄数据
    /// </summary>
    public static void GC_Hero_Recruit(GC_Hero_Recruit_Msg msg)
    {
        // A hero gift bag result opens the result panel directly and clears the flag, so only the
        // next recruit goes through RecruitDataCenter.
        if (BagDataCenter.isHeroGiftBagUsed)      // 英雄礼包已经使用
        {
            UIPanelManagerLocal.instance.OpenPanel("City/RecruitResultUIpanel", new object[] { msg, false });
            BagDataCenter.isHeroGiftBagUsed = false;
        }
        else
        {
            RecruitDataCenter.HeroRecruit(msg);
        }
    }
    /// <summary>
    /// 打开更换英雄界面成功
    /// </summary>
    public static void GC_Open_Substitution(GC_Open_Substitution_Msg msg)
    {
    }

    /// <summary>
    /// 返回更换英雄数据
    /// </summary>
    public static void GC_Hero_Substitution_Info(GC_Hero_Substitution_Info_Msg msg)
    {
        // Substitution info and confirmation are broadcast under separate data types.
        DynamicDataCenter.ReceiveData(EmDataType.RECRUIT_SUBSTITUTION_HERO, new object[] { msg });
    }

    /// <summary>
    /// 英雄招募最终确认
    /// </summary>
    public static void GC_Hero_Substitution(GC_Hero_Substitution_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.RECRUIT_SUBSTITUTION_CONFIRM, new object[] { msg });
    }
}
