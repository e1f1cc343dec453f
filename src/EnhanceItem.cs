using UnityEngine;

/// <summary>
/// One show position of EnhanceShow, which sets index and myTrans: the boss model of its level
/// is put under myTrans, and a tap on it goes to EnhanceShow.
/// </summary>
public class EnhanceItem : MonoBehaviour
{
    [HideInInspector]
    public int index;
    [HideInInspector]
    public Transform myTrans;

    void OnClick()
    {
        if (EnhanceShow.instance != null)
        {
            EnhanceShow.instance.OnItemClicked(this);
        }
    }
}
