/*
 * Plays a scripted sequence, then hands control back to the single panel. _OnOpen resets lianziObj
 * and the bubbles, reads SingleHaremData from obj[0], and builds a localized tip containing the
 * hero's name. StartPlaySleepingInteract raises lianziObj, pops up paopaozi1 and shrinks it away,
 * and lowers lianziObj. It then types the tip into paopaozi2 one character per frame, calls
 * UIHaremSinglePanel.DoSomethingAfterInteract and closes itself. _OnClose stops both the named
 * coroutine and this instance's tweens.
 */
using UnityEngine;
using System.Collections;

public class UIHaremSleepActivityPanel : UIPanelCtrlBase
{
    private SingleHaremData haremdata;
    HaremConstantTemplateVO constantHarem;
    public Transform lianziObj;
    public Transform paopaozi1;
    public UILabel paopaozi2;

    // 位置和时间.
    public Vector3 HightPos = Vector3.zero;
    public Vector3 LowPos = Vector3.zero;
    public float lianziUp = 1.6f;
    public float paopaoup1 = 0.4f;

    private string lastTipsstr = string.Empty;
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        paopaozi2.text = string.Empty;
        // The starting state matches the first tweens' from values, so nothing jumps when the
        // steps begin.
        paopaozi1.localScale = Vector3.zero;
        lianziObj.localPosition = LowPos;
        // obj[0] must be a SingleHaremData; its heroID is read on the next lines.
        haremdata = obj[0] as SingleHaremData;
        if (constantHarem == null)
        {
            constantHarem = HaremConstantTemplateVODataCenter.instance.array[0];
        }
        HeroTemplateVO tempvo = HeroTemplateVODataCenter.GetTemplateVO(haremdata.haremdata.heroID);
        lastTipsstr = string.Format(StormLocalization.Get("Harem_unHaveSleepTips"), StormLocalization.Get(tempvo.nameType));
        StartCoroutine("StartPlaySleepingInteract");
    }


    IEnumerator StartPlaySleepingInteract()
    {
        yield return new WaitForSeconds(1.0f);

        SleepingStep1();
        yield return new WaitForSeconds(1.4f);
        SleepingStep2();
        yield return new WaitForSeconds(1.0f);
        SleepingStep3();
        yield return new WaitForSeconds(1.0f);
        SleepingStep4();
        yield return new WaitForSeconds(1.4f);
        int temp = 0;
        // Shows prefixes of growing length, so a 20-character tip takes 20 frames.
        while (temp < lastTipsstr.Length)
        {
            temp = temp + 1;
            paopaozi2.text = lastTipsstr.Substring(0, temp);
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(0.5f);
        // 弹出交互面板.
        UIHaremSinglePanel.GetInstance().DoSomethingAfterInteract();
        yield return new WaitForSeconds(0.5f);
        CloseClick();
    }

    private void SleepingStep1()
    {
        Vector3 from = LowPos;
        Vector3 t0 = HightPos;
        UIAnimCenter.StartAnim(GetInstanceID(), lianziObj, from, t0, CurveMethod.Pos_Linear, lianziUp);
    }

    private void SleepingStep2()
    {
        Vector3 from = new Vector3(0, 0, 0);
        Vector3 t0 = new Vector3(1, 1, 1);
        UIAnimCenter.StartAnim(GetInstanceID(), paopaozi1, from, t0, CurveMethod.Scale_EastOut, paopaoup1);
    }

    private void SleepingStep3()
    {
        Vector3 from = new Vector3(1, 1, 1);
        Vector3 t0 = new Vector3(0, 0, 0);
        UIAnimCenter.StartAnim(GetInstanceID(), paopaozi1, from, t0, CurveMethod.Scale_EastOut, paopaoup1);
    }

    private void SleepingStep4()
    {
        Vector3 from = HightPos;
        Vector3 t0 = LowPos;
        UIAnimCenter.StartAnim(GetInstanceID(), lianziObj, from, t0, CurveMethod.Pos_Linear, lianziUp);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        // Stopping by name matches the string-based start in _OnOpen.
        StopCoroutine("StartPlaySleepingInteract");
        UIAnimCenter.StopAnim(GetInstanceID());
    }
}
