/// <summary>
/// 门派骰子处理
/// </summary>
public class ClubDiceGCHandler
{
    /// <summary>
    /// 门派骰子界面信息
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Club_Enter_Dice(GC_Club_Enter_Dice_Msg msg)
    {
        // Stores the dice view's entry info, and this handler shows nothing itself.
        ClubShakeDiceDataCenter.SetShakeDiceInfo(msg);
    }

    /// <summary>
    /// 刷新显示暴击玩家信息
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Club_Dice_Best(GC_Club_Dice_Best_Msg msg)
    {
        // The critical-hit player info is stored in ClubShakeDiceDataCenter rather than pushed
        // straight to the panel.
        ClubShakeDiceDataCenter.SetShakeDiceBestPlayerInfo(msg);
    }

    /// <summary>
    /// 开始摇骰子
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Club_Start_Dice(GC_Club_Start_Dice_Msg msg)
    {
        // Each roll updates the current round's info in the data center.
        ClubShakeDiceDataCenter.UpdateShakeOneTimesInfo(msg);
    }

    /// <summary>
    /// 改变骰子点数返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Club_Change_Dice(GC_Club_Change_Dice_Msg msg)
    {
        // A point change updates the same round's info through its own method.
        ClubShakeDiceDataCenter.UpdateChangeOneTimesInfo(msg);
    }

    /// <summary>
    /// 结算
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Club_Accounts_Dice(GC_Club_Accounts_Dice_Msg msg)
    {
        // Settlement stores the round result first, then resets the panel if it is open, then
        // requests the rank list and the image data.
        ClubShakeDiceDataCenter.UpdateCompleteOneTimesInfo(msg);

        if (UIClubShakeCubePanel.Instance != null && UIClubShakeCubePanel.Instance.isUIActive == true)
        {
            // preShakeDiceCount is set to 0 only when the panel exists and is active; otherwise it
            // is left as it was.
            UIClubShakeCubePanel.Instance.shakeCubeResult.preShakeDiceCount = 0;
        }

        ClubDiceCGMessage.CG_Club_Dice_Rank(true);
        // The request uses the id of the club currently held in ClubDataCenter.clubInfo.
        ClubDiceCGMessage.CG_Club_Show_Image(ClubDataCenter.clubInfo.id, true);
    }

    /// <summary>
    /// 排行列表
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Club_Dice_Rank(GC_Club_Dice_Rank_Msg msg)
    {
        // Rank replies refresh only an open, active panel; otherwise they are discarded without
        // being stored.
        if (UIClubShakeCubePanel.Instance != null && UIClubShakeCubePanel.Instance.isUIActive == true)
        {
            UIClubShakeCubePanel.Instance.ShowRankPanelInfo(msg.clubDiceRankList);
        }
    }

    /// <summary>
    /// 显示功能相关信息
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Club_Show_Image(GC_Club_Show_Image_Msg msg)
    {
        // Image replies follow the same rule, refreshing the rank grid only on an active panel.
        if (UIClubShakeCubePanel.Instance != null && UIClubShakeCubePanel.Instance.isUIActive == true)
        {
            UIClubShakeCubePanel.Instance.RefreshRankGrid(msg.clubDiceRoleList);
        }
    }
}
