using UnityEngine;

/// <summary>
/// Base of every static data table component: the loader sizes the table with CreateArray, fills
/// the returned rows, then calls Init to build the lookups; Clear drops them.
/// </summary>
public abstract class StaticDataCenterBase : MonoBehaviour
{
    public abstract object[] CreateArray(int arrayNum);

    public abstract void Init();

    public abstract void Clear();
}
