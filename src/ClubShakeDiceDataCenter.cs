/*
 * Keeps the club dice game state received from the server and patches it as each shake, re-roll
 * and settlement message arrives. SetShakeDiceInfo must run first, because the three update
 * methods write into fields of shakeDiceData instead of replacing it. Each update also syncs
 * preShakeDiceCount with the new image count, drives the dice panel's result animation when the
 * panel exists, and notifies ShakeData listeners with the incoming message.
 */
using UnityEngine;

public class ClubShakeDiceDataCenter : MonoBehaviour
{
    /// <summary>
    /// 摇骰子信息
    /// </summary>
    public static GC_Club_Enter_Dice_Msg shakeDiceData;

    /// <summary>
    /// 最近已经摇到的骰子点数
    /// </summary>
    public static int preShakeDiceCount;

    /// <summary>
    /// 摇骰子光荣榜
    /// </summary>
    public static GC_Club_Dice_Best_Msg shakeDiceBestPlayerData;    

    public static void SetShakeDiceInfo(GC_Club_Enter_Dice_Msg msg)
    {
        shakeDiceData = msg;
        // preShakeDiceCount is set to the message's imageCount here and again after every update.
        preShakeDiceCount = msg.imageCount;
        DynamicDataCenter.ReceiveData(EmDataType.ShakeData, msg);
    }

    public static void SetShakeDiceBestPlayerInfo(GC_Club_Dice_Best_Msg msg)
    {
        shakeDiceBestPlayerData = msg;
        DynamicDataCenter.ReceiveData(EmDataType.ShakeBestPlayer, msg);
    }

    public static void UpdateShakeOneTimesInfo(GC_Club_Start_Dice_Msg msg)
    {
        shakeDiceData.gameStatus = msg.gameStatus;
        shakeDiceData.gameTimes = msg.gameTimes;
        shakeDiceData.imageCount = msg.imageCount;

        // The panel is optional. The first argument is false for a normal shake and true on the
        // re-roll path.
        if (UIClubShakeCubePanel.Instance != null)
        {
            UIClubShakeCubePanel.Instance.ShowShakeResultBegin(false, false);
        }

        preShakeDiceCount = msg.imageCount;

        DynamicDataCenter.ReceiveData(EmDataType.ShakeData, msg);
    }

    public static void UpdateChangeOneTimesInfo(GC_Club_Change_Dice_Msg msg)
    {
        // A re-roll updates only the re-roll counters and image count; gameStatus and gameTimes
        // keep their previous values.
        shakeDiceData.changeShakeTimes = msg.changeShakeTimes;
        shakeDiceData.payChangeShakeTimes = msg.payChangeShakeTimes;
        shakeDiceData.imageCount = msg.imageCount;

        if (UIClubShakeCubePanel.Instance != null)
        {
            UIClubShakeCubePanel.Instance.ShowShakeResultBegin(true, false);
        }
        preShakeDiceCount = msg.imageCount;

        DynamicDataCenter.ReceiveData(EmDataType.ShakeData, msg);
    }

    public static void UpdateCompleteOneTimesInfo(GC_Club_Accounts_Dice_Msg msg)
    {
        shakeDiceData.gameStatus = msg.gameStatus;
        shakeDiceData.imageCount = msg.imageCount;
        // Settlement resets the paid re-roll counter to zero.
        shakeDiceData.payChangeShakeTimes = 0;
        preShakeDiceCount = msg.imageCount;
        if (UIClubShakeCubePanel.Instance != null)
        {
            // Settlement triggers the end-of-result display instead of the begin animation used by
            // the other two updates.
            UIClubShakeCubePanel.Instance.ShowShakeResultEnd();
        }

        DynamicDataCenter.ReceiveData(EmDataType.ShakeData, msg);
    }

    public static void RemoveAllData()
    {
        shakeDiceData = null;
        preShakeDiceCount = 0;
        shakeDiceBestPlayerData = null;
        // Removes both data types along with their registered callbacks, so panels must register
        // again after the next load.
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ShakeData);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ShakeBestPlayer);
    }
}
