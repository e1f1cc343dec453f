using UnityEngine;

/// <summary>
/// Two-state switch: the knob sits at onPos or offPos and the on or off look is shown. Switch with
/// immediately false slides the knob over moveTime; with true it jumps (used when a page opens).
/// </summary>
public class UIButtonOnOff : MonoBehaviour
{
    public Transform knob;
    public Vector3 onPos;
    public Vector3 offPos;
    public GameObject onObj;
    public GameObject offObj;
    public float moveTime = 0.15f;

    [HideInInspector]
    public bool isOn;

    float moved = -1f;

    public void Switch(bool on, bool immediately)
    {
        isOn = on;
        if (onObj != null)
        {
            onObj.SetActive(on);
        }
        if (offObj != null)
        {
            offObj.SetActive(!on);
        }
        if (knob == null)
        {
            return;
        }
        if (immediately || moveTime <= 0f)
        {
            knob.localPosition = on ? onPos : offPos;
            moved = -1f;
        }
        else
        {
            moved = 0f;
        }
    }

    void Update()
    {
        if (moved < 0f || knob == null)
        {
            return;
        }
        moved += Time.deltaTime;
        float t = Mathf.Clamp01(moved / moveTime);
        knob.localPosition = isOn ? Vector3.Lerp(offPos, onPos, t) : Vector3.Lerp(onPos, offPos, t);
        if (t >= 1f)
        {
            moved = -1f;
        }
    }
}
