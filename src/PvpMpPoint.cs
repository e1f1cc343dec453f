/*
 * Shows MP as a row of points, one per 50 MP, at the transforms in transPositions. SetValue sets a
 * target, and LateUpdate moves the shown count toward it every 0.1 s. A rise lights one fire per
 * tick, while a fall turns every dropped point into a blow effect in one tick. InitValue jumps
 * straight to the target with no blows. Effects are made once per slot and then toggled, and Awake
 * sizes the arrays, so it must run before any value is set.
 */
using UnityEngine;

public class PvpMpPoint : MonoBehaviour
{
    public const int SHOW_POINT = 50;
    public const float CHANGE_DELTA_TIME = 0.1f;

    public GameObject prefabFire;
    public GameObject prefabBlow;

    public Transform[] transPositions;

    public GameObject[] goFires;
    public GameObject[] goBlows;

    private int pointCount;
    private int curValue;
    private int curShowValue;
    private bool playShadowAnim;
    private float timer;

    void Awake()
    {
        pointCount = transPositions.Length;
        goFires = new GameObject[pointCount];
        goBlows = new GameObject[pointCount];
    }

    public void InitValue(int curMp)
    {
        SetValue(curMp);

        // 直接输出当前值
        while (curShowValue<curValue)
        {
            ShowFire(curShowValue);
            curShowValue++;
        }
        while (curShowValue>curValue)
        {
            curShowValue--;
            HideFire(curShowValue);
        }

        // Cleared after the jump, since SetValue had set it.
        playShadowAnim = false;
    }

    public void SetValue(int curMp)
    {
        // Integer division: 175 MP gives 3 points, and the result is clamped to 0..pointCount.
        curValue = curMp / SHOW_POINT;
        if (curValue < 0)
        {
            curValue = 0;
        }
        if (curValue >= pointCount)
        {
            curValue = pointCount;
        }
        playShadowAnim = true;
    }

    void LateUpdate()
    {
        if (playShadowAnim)
        {
            timer += Time.deltaTime;
            // At most one change per 0.1 s; the leftover time is lost when the timer resets.
            if (timer > CHANGE_DELTA_TIME)
            {
                ChangeShow();
                timer = 0;
            }
        }
    }

    public void ChangeShow()
    {
        if (curShowValue < curValue)
        {
            ShowFire(curShowValue);
            curShowValue++;
        }
        else if(curShowValue>curValue)
        {
            // All drops happen at once, each lowered slot trading its fire for a blow.
            while (curShowValue > curValue)
            {
                curShowValue--;
                ShowBlow(curShowValue);
            }
        }
        if (curShowValue == curValue)
        {
            playShadowAnim = false;
        }
    }

    #region 显示隐藏

    public void HideFire(int index)
    {
        if (goFires[index] == null)
        {
            return;
        }
        if (goFires[index].activeInHierarchy)
        {
            goFires[index].SetActive(false);
        }
    }

    public void ShowFire(int index)
    {
        // Called before curShowValue is incremented, so this clears the blow on the very slot
        // being lit.
        HideBlow(curShowValue);
        if (goFires[index] == null)
        {
            // Created once per slot, parented to that slot's transform at zero offset with unit
            // scale.
            goFires[index] = GameObject.Instantiate(prefabFire, transPositions[index].position, Quaternion.identity);
            goFires[index].transform.parent = transPositions[index];
            goFires[index].transform.localPosition = Vector3.zero;
            goFires[index].transform.localScale = Vector3.one;
        }
        if (!goFires[index].activeInHierarchy)
        {
            goFires[index].SetActive(true);
        }
    }

    public void HideBlow(int index)
    {
        if (goBlows[index] == null)
        {
            return;
        }
        if (goBlows[index].activeInHierarchy)
        {
            goBlows[index].SetActive(false);
        }
    }

    public void ShowBlow(int index)
    {
        // Called after the decrement, so this clears the fire on the very slot getting the blow.
        HideFire(curShowValue);
        if (goBlows[index] == null)
        {
            goBlows[index] = GameObject.Instantiate(prefabBlow, transPositions[index].position, Quaternion.identity);
            goBlows[index].transform.parent = transPositions[index];
            goBlows[index].transform.localPosition = Vector3.zero;
            goBlows[index].transform.localScale = Vector3.one;
        }
        if (!goBlows[index].activeInHierarchy)
        {
            goBlows[index].SetActive(true);
        }
    }
    #endregion
}
