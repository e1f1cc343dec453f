/*
 * Drives one activity red-point marker from several RedPointManager events at once. eventDic keeps
 * one flag per event key; the handlers update their own flag, and most of them then show the
 * marker when any flag in the dictionary is true, so the marker is an OR over the tracked events.
 * Awake seeds flags for SignInCanSign and CanStrengthRaise and subscribes their handlers plus the
 * static panelCloseDelegate; OnDestroy removes the same three subscriptions. Closing the panel
 * named panelName hides the marker without touching the flags, so the next event recomputes it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIRedPointActivity : MonoBehaviour {
    public GameObject redPointImage;
    public string panelName;

    /// <summary>
    /// Maps an EmRedPointType name to whether that event currently wants the marker shown.
    /// </summary>
    private Dictionary<string, bool> eventDic;
    
    // Use this for initialization
    void Awake()
    {
        // Only the two keys seeded here exist at first; the other handlers add their own key
        // through the indexer the first time they assign it.
        eventDic = new Dictionary<string, bool>();
        eventDic.Add(EmRedPointType.SignInCanSign.ToString(), false);
        eventDic.Add(EmRedPointType.CanStrengthRaise.ToString(), false);
        RedPointManager.GetInstance().eventDispatcher.RegisterEvent(EmRedPointType.SignInCanSign.ToString(), HandleSignInCanSign);
        RedPointManager.GetInstance().eventDispatcher.RegisterEvent(EmRedPointType.CanStrengthRaise.ToString(), HandleCanStrengthRaise);
        RedPointManager.panelCloseDelegate += OnPanelClose;
    }

    void OnDestroy()
    {
        RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(EmRedPointType.SignInCanSign.ToString(), HandleSignInCanSign);
        RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(EmRedPointType.CanStrengthRaise.ToString(), HandleCanStrengthRaise);
        RedPointManager.panelCloseDelegate -= OnPanelClose;
    }

    /// <summary>
    /// An empty or null argument list clears this event's flag, and the marker comes back only if
    /// another flag is still true. For example, with CanStrengthRaise true, an empty SignInCanSign
    /// event still leaves the marker visible.
    /// </summary>
    void HandleSignInCanSign(params object[] paras)
    {
        string eventKey = EmRedPointType.SignInCanSign.ToString();
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            eventDic[eventKey] = false;
            foreach (var item in eventDic.Values)
            {
                if (item == true)
                {
                    redPointImage.SetActive(true);
                    return;
                }
            }
            redPointImage.SetActive(false);
            return;
        }
        // Unlike the other handlers, an Int32 argument sets the marker directly. The flag is also
        // recorded in eventDic, so a later recompute keeps it.
        if (paras[0].GetType().ToString() == 1.GetType().ToString())
        {
            Int32 result = (Int32)paras[0];
            eventDic[eventKey] = result > 0;
            if (result > 0)
                redPointImage.SetActive(true);
            else
                redPointImage.SetActive(false);
        }else
        {
            // A non-Int32 argument leaves this event's flag as it was and just redisplays the OR
            // of all current flags.
            foreach (var item in eventDic.Values)
            {
                if (item == true)
                {
                    redPointImage.SetActive(true);
                    return;
                }
            }
            redPointImage.SetActive(false);
        }
    }

    /// <summary>
    /// The first argument is cast to Int32, a positive value sets this event's flag, and the marker
    /// is recomputed from every flag. Example: result 3 sets the MonthCardCanAward flag to true, so
    /// the marker shows whatever the other flags hold.
    /// </summary>
    void HandleMonthCardCanAward(params object[] paras)
    {
        string eventKey = EmRedPointType.MonthCardCanAward.ToString();
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            eventDic[eventKey] = false;
            foreach (var item in eventDic.Values)
            {
                if (item == true)
                {
                    redPointImage.SetActive(true);
                    return;
                }
            }
            redPointImage.SetActive(false);
            return;
        }
        Int32 result = (Int32)paras[0];
        if (result > 0)
        {
            eventDic[eventKey] = true;
        }
        else
        {
            eventDic[eventKey] = false;
        }
        foreach (var item in eventDic.Values)
        {
            if (item == true)
            {
                redPointImage.SetActive(true);
                return;
            }
        }
        redPointImage.SetActive(false);
    }

    /// <summary>
    /// The flag is true only when the first argument is a non-empty List of RedPointInfo; any other
    /// type, or an empty list, clears it before the OR over all flags is recomputed.
    /// </summary>
    void HandleGrowthFundCanAward(params object[] paras)
    {
        string eventKey = EmRedPointType.GrowthFundCanAward.ToString();
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            eventDic[eventKey] = false;
            foreach (var item in eventDic.Values)
            {
                if (item == true)
                {
                    redPointImage.SetActive(true);
                    return;
                }
            }

            redPointImage.SetActive(false);
            return;
        }
        List<RedPointInfo> infos = paras[0] as List<RedPointInfo>;
        if (infos != null && infos.Count > 0)
            eventDic[eventKey] = true;
        else
            eventDic[eventKey] = false;
        foreach (var item in eventDic.Values)
        {
            if (item == true)
            {
                redPointImage.SetActive(true);
                return;
            }
        }
        redPointImage.SetActive(false);
    }

    /// <summary>
    /// The first argument must be an Int32, since it is cast directly. A value of zero or less
    /// clears the flag, and the marker then stays only if SignInCanSign or another recorded flag is
    /// true.
    /// </summary>
    void HandleCanStrengthRaise(params object[] paras)
    {
        string eventKey = EmRedPointType.CanStrengthRaise.ToString();
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            eventDic[eventKey] = false;
            foreach (var item in eventDic.Values)
            {
                if (item == true)
                {
                    redPointImage.SetActive(true);
                    return;
                }
            }
            redPointImage.SetActive(false);
            return;
        }
        Int32 result = (Int32)paras[0];
        if (result > 0)
        {
            eventDic[eventKey] = true;
        }
        else
        {
            eventDic[eventKey] = false;
        }
        foreach (var item in eventDic.Values)
        {
            if (item == true)
            {
                redPointImage.SetActive(true);
                return;
            }
        }
        redPointImage.SetActive(false);
    }

    /// <summary>
    /// Keyed by EmRedPointType.ShareRedPont; as in the growth-fund handler, any non-empty
    /// RedPointInfo list counts as on, whatever the entries' isLight values.
    /// </summary>
    void HandleShareRedpoint(params object[] paras)
    {
        string eventKey = EmRedPointType.ShareRedPont.ToString();
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            eventDic[eventKey] = false;
            foreach (var item in eventDic.Values)
            {
                if (item == true)
                {
                    redPointImage.SetActive(true);
                    return;
                }
            }
            redPointImage.SetActive(false);
            return;
        }
        List<RedPointInfo> infos = paras[0] as List<RedPointInfo>;
        if (infos != null && infos.Count > 0)
            eventDic[eventKey] = true;
        else
            eventDic[eventKey] = false;
        foreach (var item in eventDic.Values)
        {
            if (item == true)
            {
                redPointImage.SetActive(true);
                return;
            }
        }
        redPointImage.SetActive(false);
    }

    /// <summary>
    /// Same list rule for InviteActive: at least one RedPointInfo sets the flag, and the marker
    /// then reflects every flag in eventDic.
    /// </summary>
    void HandleInviteActive(params object[] paras)
    {
        string eventKey = EmRedPointType.InviteActive.ToString();
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            eventDic[eventKey] = false;
            foreach (var item in eventDic.Values)
            {
                if (item == true)
                {
                    redPointImage.SetActive(true);
                    return;
                }
            }
            redPointImage.SetActive(false);
            return;
        }
        List<RedPointInfo> infos = paras[0] as List<RedPointInfo>;
        if (infos != null && infos.Count > 0)
            eventDic[eventKey] = true;
        else
            eventDic[eventKey] = false;
        foreach (var item in eventDic.Values)
        {
            if (item == true)
            {
                redPointImage.SetActive(true);
                return;
            }
        }
        redPointImage.SetActive(false);
    }

    /// <summary>
    /// Hides the marker object when the closed panel's name, passed as the first argument, equals
    /// panelName; an empty panelName turns this off. eventDic is left intact.
    /// </summary>
    public void OnPanelClose(params object[] paras)
    {
        if (!string.IsNullOrEmpty(panelName))
        {
            string paneikey = (string)paras[0];
            if (paneikey == panelName)
            {
                redPointImage.gameObject.SetActive(false);
            }
        }
    }
}
