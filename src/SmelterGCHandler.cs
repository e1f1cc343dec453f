/*
 * Forwards smelter decompose and recover replies to DynamicDataCenter, each under its own
 * EmDataType and wrapped as a one-element object array.
 */
using UnityEngine;

public class SmelterGCHandler
{
    public static void GC_Smelter_Decompose(GC_Smelter_Decompose_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.RETRIEVE_SPLIT, new object[] { msg });
    }

    public static void GC_Smelter_Recover(GC_Smelter_Recover_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.RETRIEVE_REBRON, new object[] { msg });
    }

    public static void GC_Smelter_Show_Decompose(GC_Smelter_Show_Decompose_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.RETRIEVE_SHOW_SPLIT, new object[] { msg });
		// This runs after the UI data push, and it logs the decompose reward list as coin gain
		// under the fixed tag "Smelter_Decompose".
		DataEyeUtil.GetInstance().DataEyeCoinGain("Smelter_Decompose",msg.rewardList);
    }

    public static void GC_Smelter_Show_Recover(GC_Smelter_Show_Recover_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.RETRIEVE_SHOW_REBRON, new object[] { msg });
    }

}
