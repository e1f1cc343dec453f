/*
 * Maps string event names to multicast callbacks and remembers the last arguments dispatched for
 * each name. DispatchEvent stores its arguments before invoking listeners. RegisterEvent
 * immediately calls the new callback with the stored arguments, or with null if there are none, so
 * a late registrant still receives the latest state.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventDispatcher
{
    public delegate void DelegateFunc(params object[] paras);
    private Dictionary<string, DelegateFunc> delegateDic = new Dictionary<string, DelegateFunc>();
    private Dictionary<string, object[]> dataDic = new Dictionary<string, object[]>();

	public void RegisterEvent(string eventType, DelegateFunc callbackFunc)
    {
        if (string.IsNullOrEmpty(eventType)||callbackFunc==null)
        {
            return;
        }

        if (delegateDic.ContainsKey(eventType))
        {
            // Removing before combining keeps a single copy when the same callback is registered
            // twice.
            delegateDic[eventType] = (DelegateFunc)System.Delegate.Remove(delegateDic[eventType], callbackFunc);
            delegateDic[eventType] = (DelegateFunc)System.Delegate.Combine(delegateDic[eventType], callbackFunc);
        }
        else
        {
            delegateDic.Add(eventType, callbackFunc);
        }

        if (dataDic.ContainsKey(eventType))
        {
            // This call happens during registration, so the callback must tolerate a null array.
            callbackFunc(dataDic[eventType]);
        }
        else
        {
            callbackFunc(null);
        }

    }

    public void UnRegisterEvent(string eventType, DelegateFunc callbackFunc)
    {
        if (string.IsNullOrEmpty(eventType) || callbackFunc == null)
        {
            return;
        }

        if (delegateDic.ContainsKey(eventType))
        {
            delegateDic[eventType] = (DelegateFunc)System.Delegate.Remove(delegateDic[eventType], callbackFunc);
            if (delegateDic[eventType] == null)
            {
                // Removing the last callback leaves null, so the key is dropped rather than kept
                // for DispatchEvent to invoke.
                delegateDic.Remove(eventType);
            }
        }
    }



    public void DispatchEvent(string eventType,params object[] paras)
    {
        if (string.IsNullOrEmpty(eventType))
        {
            return;
        }
        if (dataDic.ContainsKey(eventType))
        {
            // Arguments are stored even when no one listens, for later registrants and for
            // GetData.
            dataDic[eventType] = paras;
        }
        else
        {
            dataDic.Add(eventType, paras);
        }

        if (!delegateDic.ContainsKey(eventType))
        {
            return;
        }
        delegateDic[eventType](paras);
    }

    public object[] GetData(string eventType)
    {
        if (dataDic.ContainsKey(eventType))
        {
            return dataDic[eventType];
        }
        return null;
    }
    /// <summary>
    /// Clean(false) forgets the stored arguments but keeps the listeners.
    /// </summary>
    public void Clean(bool cleanFunc = true)
    {
        if (cleanFunc)
        {
            delegateDic.Clear();
        }
        dataDic.Clear();
    }
}
