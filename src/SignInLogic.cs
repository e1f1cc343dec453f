/*
 * Holds the server's sign-in tracks, one SignInInfo per track, and turns them into per-day states,
 * day counts and visibility flags. A full reply replaces signInDataList, and an update replaces
 * the entry of the same type. Both refresh the panel, notify SignInData listeners and send a
 * sign-in notification. Readers rely on list order: entry 0 is the 7-day or normal track, entry 1
 * is the luxury track, and a one-entry list counts as the 7-day track.
 */
using UnityEngine;
using System.Collections.Generic;

public class SignIn30DaysData
{
    public int progress;
    public int day;
    public int type;
    public int status;
}

public class SignInLogic
{
    // Sign-in types: the 7-day track, and the normal and luxury 30-day tracks.
    public const int SEVEN_DAY_SIGN_IN_TYPE = 1;
    public const int NORMAL_SIGN_IN_TYPE = 2;
    public const int LUXURY_SIGN_IN_TYPE = 3;

    // Day states as PraseSignInfo gives them; 9 is a day not reached yet.
    public const int TO_SIGN_IN_STATE = 0;
    public const int SIGNED_IN_STATE = 1;
    public const int NEXT_SIGN_IN_TO_FILL_NEED_RECHARGE_STATE = 2;
    public const int EXPIRED_STATE = 3;

    public static List<SignInInfo> signInDataList = new List<SignInInfo>();

    public SignInLogic()
    {
    }

    public static void OnPanelOpened()
    {
    }

    public static void OnSignInDataReceived(GC_Show_SignIn_Msg msg)
    {
        signInDataList = msg.signInList;

        // Only the first normal-track entry is checked. If it has expired, its progress is reset
        // to 0, which changes the message's own object.
        foreach (SignInInfo v in msg.signInList)
        {
            if(v.type == NORMAL_SIGN_IN_TYPE)
            {
                if(v.status == EXPIRED_STATE)
                {
                    v.progress = 0;
                }
                break;
            }
        }

        if (SignInPanel.instance != null)
        {
            SignInPanel.instance.RefreshPanel();
        }

        DynamicDataCenter.ReceiveData(EmDataType.SignInData);
        NotificationManager.GetInstance().NotifySignIn();
        if (MainCityUIPanel.instance != null)
        {
            MainCityUIPanel.instance.ResetTopBtnGroup();
        }
    }

    public static void OnSingInDataUpdated(GC_SignIn_Msg msg)
    {
        for (int i = 0; i < signInDataList.Count; i++)
        {
            // An update whose type is not in the list is not added, but the panel is still
            // refreshed.
            if (signInDataList[i].type == msg.signInInfo.type)
            {
                signInDataList[i] = msg.signInInfo;
                break;
            }
        }

        if (SignInPanel.instance != null)
        {
            SignInPanel.instance.RefreshPanel();
            SignInPanel.instance.OnSignInSucceed(msg.signInInfo);
        }

        DynamicDataCenter.ReceiveData(EmDataType.SignInData);
        NotificationManager.GetInstance().NotifySignIn();
    }

    public static int[] PraseSignInfo(SignInInfo info)
    {
        int[] statuses = null;
        int i = 0;
        if (info.type == SEVEN_DAY_SIGN_IN_TYPE)
        {
            statuses = new int[7];
        }
        else
        {
            statuses = new int[30];
        }

        // A 30-day track with progress 3 and status 0 gives [1, 1, 0, 9, ...], and progress 0
        // gives all 9s. Progress must not exceed 7 or 30.
        for (; i < info.progress - 1; i++)
        {
            statuses[i] = SIGNED_IN_STATE;
        }

        if (info.progress > 0)
        {
            statuses[i] = info.status;
            i++;
        }

        for (; i < statuses.Length; i++)
        {
            statuses[i] = 9;
        }

        return statuses;
    }

    public static void SignedIn(int type)
    {
        SignInCGMessage.CG_SignIn(type, true);
    }
    /// <summary>
    ///连续天数
    /// </summary>
    public static int GetSignInDays(int type)
    {
        SignInInfo info = null;
        if(signInDataList.Count == 0)
        {
            return 0;
        }

        if (type == SEVEN_DAY_SIGN_IN_TYPE || type == NORMAL_SIGN_IN_TYPE)
        {
            // Any other type reads index 1, which needs at least two entries.
            info = signInDataList[0];
        }
        else
        {
            info = signInDataList[1];
        }

        if(info.status == SIGNED_IN_STATE)
        {
            return info.progress;
        }
        else
        {
            // If today is not signed, the current day is not counted: progress 4 with status 0
            // gives 3.
            return  info.progress > 0 ? info.progress - 1 : info.progress;
        }
    }

    public static void RemoveAllDatas()
    {
        signInDataList.Clear();
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.SignInData);
    }

    public static bool IsTodaySignIned()
    {
        // Returns at the first entry that is signed in or has progress 0; an empty list gives
        // false.
        foreach (SignInInfo info in signInDataList)
        {
            if (info.status == SIGNED_IN_STATE)
            {
                return true;
            }

            if(info.progress == 0)
            {
                return true;
            }
        }

        return false;
    }

    public static bool IsSevenDaySignIn()
    {
        // An empty list also counts as the 7-day track.
        return signInDataList.Count <= 1;
    }
    public static bool IsSignInShow()
    {
        if(signInDataList.Count == 1)
        {
            // Hidden once all 7 days are done and today is signed; a list with more than one entry
            // never shows here.
            if(signInDataList[0].progress == 7 && signInDataList[0].status == SIGNED_IN_STATE)
            {
                return false;
            }
            
            return true;
        }
        return false;
    }

    public static bool HasData()
    {
        return signInDataList.Count > 0;
    }
}
