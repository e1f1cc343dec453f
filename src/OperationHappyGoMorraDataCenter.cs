/*
 * Holds the state of one rock-paper-scissors round: the player's pick is stored in leftMorra, and
 * the server reply is turned into the opponent's pick. The reply's favor value and reward IDs are
 * also stored, and the round panel is told to play the result. The server sends only an outcome
 * code, so the opponent's pick is rebuilt from the player's own pick, which must already be set
 * when ReceiveMorraResult runs. CheckShowAward later expands the stored reward IDs into reward
 * data and opens the common reward panel.
 */
using System.Collections.Generic;

/// <summary>
/// 石头剪刀布数据中心
/// </summary>
public class OperationHappyGoMorraDataCenter
{
    //自己选择的石头剪刀布的类型
    public static MorraType leftMorra;
    //服务器返回的另一个也选择的石头剪刀布
    public static MorraType rightMorra;

    /// <summary>
    /// Picks follow the usual cycle encoded in GetMorraTypeByResult: ROCK beats SCISSORS, SCISSORS
    /// beats PAPER and PAPER beats ROCK.
    /// </summary>
    public enum MorraType
    {
        ROCK,   //石头
        PAPER,
        SCISSORS
    }

    public static bool isWin = true;

    //要显示的奖励
    public static List<int> activityItemId = new List<int>();

    /// <summary>
    /// 根据类型获取资源名字
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static string GetMorraImageName(MorraType type)
    {
        // Any value outside the three cases falls back to the rock icon name.
        switch (type)
        {
            case MorraType.ROCK:
                return "icon_chuizi";
            case MorraType.PAPER:
                return "icon_bu";
            case MorraType.SCISSORS:
                return "icon_jianzi";
            default:
                return "icon_chuizi";
        }
    }

    /// <summary>
    /// 根据服务器返回的结果获取对方剪刀石头布选择的类型
    /// </summary>
    /// <param name="result"></param>
    /// <returns></returns>
    public static MorraType GetMorraTypeByResult(int result)
    {
        // Code 2 is a draw, so the opponent showed the same pick. Code 1 is a player win and every
        // other code is a loss. Example: with leftMorra PAPER, code 1 gives ROCK and code 0 gives
        // SCISSORS.
        if (2 == result)
        {
            return leftMorra;
        }
        //失败
        if (1 != result)
        {
            if (MorraType.ROCK == leftMorra)
            {
                return MorraType.PAPER;
            }
            else if (MorraType.PAPER == leftMorra)
            {
                return MorraType.SCISSORS;
            }
            return MorraType.ROCK;
        }
        //胜利
        if (1 == result)
        {
            if (MorraType.ROCK == leftMorra)
            {
                return MorraType.SCISSORS;
            }
            else if (MorraType.PAPER == leftMorra)
            {
                return MorraType.ROCK;
            }
            return MorraType.PAPER;
        }
        return leftMorra;
    }

    /// <summary>
    /// 接受服务器传回的剪刀石头布结果
    /// </summary>
    /// <param name="msg"></param>
    public static void ReceiveMorraResult(GC_HappyGo_Finger_Guessing_Msg msg)
    {
        // rightMorra is derived from leftMorra, so the player's pick must be stored before this
        // message is handled.
        rightMorra = GetMorraTypeByResult(msg.staus);
        HappyGoDataCenter.ChangFavorValue(msg.favor);
        activityItemId = msg.activityItemId;
        UIOperationHappyGoMorra morraPanel = UIPanelManagerLocal.instance.GetPanel("City/OperationHappyGoPanel_mora", true) as UIOperationHappyGoMorra;
        // When GetPanel returns null, the result is stored but not shown here.
        if (null != morraPanel)
        {
            morraPanel.StartShowMarraResult();
        }
    }

    /// <summary>
    /// 检测是否需要弹出奖励
    /// </summary>
    public static void CheckShowAward()
    {
        if (null != activityItemId && activityItemId.Count > 0)
        {
            List<RewardData> rewardDataList = new List<RewardData>();
            for (int i = 0; i < activityItemId.Count; ++i)
            {
                // Each ID may expand to several rewards, and all of them are merged into one list
                // so a single panel shows them.
                rewardDataList.AddRange(HappyGoDataCenter.GetFavorRewardData(activityItemId[i]));
            }
            UIPanelManagerGlobal.instance.OpenPanel("Global/CommonRewardPanel", rewardDataList);
        }
    }
}
