using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The body every table data center repeats (see ActiveTemplateVODataCenter), written once for the
/// tables that share it: TCenter is the table's own component, TRow its row class, and GetID names
/// the row's id column. Duplicate ids keep the first row; later ones are only logged. Clear drops
/// the lookup but keeps array, so GetTemplateVO rebuilds it on demand.
/// </summary>
public abstract class TemplateVODataCenter<TCenter, TRow> : StaticDataCenterBase
    where TCenter : TemplateVODataCenter<TCenter, TRow>
    where TRow : class
{
    public TRow[] array;
    public static TCenter instance;
    private static Dictionary<int, TRow> dict;

    protected abstract int GetID(TRow templateVO);

    public override object[] CreateArray(int arrayNum)
    {
        array = new TRow[arrayNum];
        return array;
    }

    public override void Clear()
    {
        if (dict != null)
        {
            dict.Clear();
            dict = null;
        }
    }

    public override void Init()
    {
        instance = (TCenter)this;
        if (dict == null)
        {
            dict = new Dictionary<int, TRow>();
        }
        else
        {
            dict.Clear();
        }
        foreach (TRow templateVO in array)
        {
            int id = GetID(templateVO);
            if (dict.ContainsKey(id))
            {
                Debug.LogError(typeof(TRow).Name + " 出现重复的ID " + id);
            }
            else
            {
                dict.Add(id, templateVO);
            }
        }
    }

    /// <summary>
    /// Returns null before Init has ever run. Pass must as false to skip the error log for
    /// optional ids.
    /// </summary>
    public static TRow GetTemplateVO(int id, bool must = true)
    {
        if (instance == null)
        {
            return null;
        }
        if (dict == null)
        {
            instance.Init();
        }
        if (dict.ContainsKey(id))
        {
            return dict[id];
        }
        if (must)
        {
            Debug.LogError("Id=" + id + " isn't found in " + typeof(TRow).Name);
        }
        return null;
    }

    /// <summary>
    /// Does not rebuild after Clear, so it returns false until Init or GetTemplateVO runs again.
    /// </summary>
    public static bool CheckHasID(int id)
    {
        return instance != null && dict != null && dict.ContainsKey(id);
    }
}
