/*
 * Plays the opening versus screen: both sides' info slides in and the VS mark appears. Once the
 * timer runs out and no loading is in progress, the panel tells LevelManagerPVP to start and then
 * closes itself. Init runs on open, and Update polls the timer each frame until that handoff has
 * happened once.
 */
using UnityEngine;


public class PvpPanelStart : UIPanelCtrlBase
{
    public const float FLY_EFFECT_TIME = 0.3f;
    public const float VS_EFFECT_TIME = 1.2f;

    public GameObject goVS;
    public PvpPanelStartInfo leftInfo;
    public PvpPanelStartInfo rightInfo;
    public GameObject leftAnim;
    public GameObject rightAnim;

    private float vsTimer;

    private bool needUpdate;

    protected override void _OnOpen(params object[] obj)
    {
        Init();
    }

    public void Init()
    {
        needUpdate = true;

        goVS.SetActive(false);
        // Each side's bool is true when that side has the higher fight power, with ties going to
        // the left. This match's powers are set before the comparison.
        leftInfo.fightCap = leftInfo.GetFightCap(PvpDataCenter.leftInfo.heroBeanList);
        rightInfo.fightCap = rightInfo.GetFightCap(PvpDataCenter.rightInfo.heroBeanList);
        StartCoroutine(leftInfo.Init(PvpDataCenter.leftInfo, leftInfo.fightCap >= rightInfo.fightCap));
        StartCoroutine(rightInfo.Init(PvpDataCenter.rightInfo, leftInfo.fightCap < rightInfo.fightCap));

        PlayFly();
    }

    private void PlayFly()
    {
        Vector3 outVec = leftAnim.transform.localPosition;
        // Each side starts 400 units outside its resting position and slides back over 0.3 s; the
        // right slide's completion calls PlayVs.
        outVec.x -= 400;
        UIAnimCenter.StartAnim(GetInstanceID(), leftAnim.transform, outVec, leftAnim.transform.localPosition, CurveMethod.Pos_Linear, FLY_EFFECT_TIME, null, false);
        outVec = rightAnim.transform.localPosition;
        outVec.x += 400;
        UIAnimCenter.StartAnim(GetInstanceID(), rightAnim.transform, outVec, rightAnim.transform.localPosition, CurveMethod.Pos_Linear, FLY_EFFECT_TIME, PlayVs, false);
        // Until PlayVs fires, the timer holds 0.3 + 1.2 = 1.5 s, so it does not run out during the
        // slide; PlayVs restarts it at 1.2 s.
        vsTimer = VS_EFFECT_TIME + FLY_EFFECT_TIME;
    }

    public void PlayVs()
    {
        vsTimer = VS_EFFECT_TIME;
        goVS.SetActive(true);
    }

    private void Update()
    {
        // needUpdate is checked first, so once StartScreenOver clears it the timer stops counting
        // and the handoff runs only once; a load in progress holds it back even after the timer
        // ends.
        if (needUpdate && UpdateAnim() && !LoadingManager.IsLoading())
        {
            StartScreenOver();
            CloseClick();
        }
    }

    public bool UpdateAnim()
    {
        if (vsTimer > 0)
        {
            vsTimer -= Time.deltaTime;
            return false;
        }

        return true;
    }

    private void StartScreenOver()
    {
        needUpdate = false;
        LevelManagerPVP.instance.StartScreenOver();
    }
}
