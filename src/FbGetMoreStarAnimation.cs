/*
 * Plays a timed sequence for newly earned wave stars. ShowStar reveals the new stars one at a
 * time, MoveStars flies them to the progress bar along animationCurve, and ProgressGrow animates
 * the slider from its start value to its end value with a particle following the fill. OpenBox
 * then switches a newly unlocked box to can-get, and EndDelay waits before the end callback.
 * PrepairePlayA and PrepairePlayB must supply star counts, slider, values and box before Play,
 * which records the stars' start positions on first use and enters ShowStar. Update drives each
 * phase with a timer that ChangeStatus resets on every transition.
 */
using UnityEngine;

public class FbGetMoreStarAnimation : MonoBehaviour
{
    public AnimationCurve animationCurve;
    public float showStarInterval = 0.2f;
    public float moveStarTime = 1.0f;
    public float progressGrowTime = 1.0f;
    public float openBoxTime = 0.5f;
    public float endDelayTime = 0.5f;

    [HideInInspector]
    public UISprite waveStarSprite;
    public GameObject moveStarGroup;
    public GameObject[] moveStars;
    
    [HideInInspector]
    public UISlider progressSlider;
    [HideInInspector]
    public GameObject enabelEffect;
    [HideInInspector]
    public FbStarAwardBox newOpenBox;

    /// <summary>
    /// Sized for three stars; the loops below always index 0 to 2, so moveStars needs at least
    /// three entries.
    /// </summary>
    Vector3[] moveStarDirection = new Vector3[3];
    Vector3[] moveStarStartPos = new Vector3[3];
    Vector3[] initialStarPos = new Vector3[3];

    EmMyStatus myStatus;
    float timer;

    /// <summary>
    /// Star counts before and after this play; iStar is the next star to reveal and starts at
    /// preStarCount.
    /// </summary>
    int preStarCount;
    int curStarCount;
    int iStar;

    float startValue;
    float endValue;

    bool isInited;

    enum EmMyStatus
    {
        None,
        ShowStar,
        MoveStars,
        ProgressGrow,
        OpenBox,
        EndDelay,
    }

    void Start()
    {
    }

    void Update()
    {
        if (myStatus == EmMyStatus.None) { return; }

        // Caps each frame's step at 0.05 s, so a 0.3 s stall advances the timer only 0.05 and no
        // phase is skipped.
        timer += Time.deltaTime < 0.05f ? Time.deltaTime : 0.05f;
        switch (myStatus)
        {
            case EmMyStatus.ShowStar:
                // With pre 1, cur 3 and a 0.2 s interval, stars 1 and 2 appear at 0.2 s and 0.4 s;
                // at 0.6 s iStar reaches 4, equal to curStarCount + 1, and the phase ends.
                if (timer >= showStarInterval)
                {
                    if (iStar < curStarCount)
                    {
                        moveStars[iStar].SetActive(true);
                    }
                    iStar++;
                    timer = 0;
                    if (iStar == curStarCount + 1)
                    {
                        // 切换到下一阶段
                        if (waveStarSprite != null)
                        {
                            // starSpriteNames is indexed by the new star count, so it needs an
                            // entry for each count that can reach this point.
                            waveStarSprite.spriteName = FbWaveListItemCtrl.starSpriteNames[curStarCount];
                        }
                        ChangeStatus(EmMyStatus.MoveStars);
                    }
                }
                break;
            case EmMyStatus.MoveStars:
                // Only the stars earned in this play move: each is placed at its start plus its
                // direction scaled by the curve at timer / moveStarTime.
                for (int i = preStarCount; i < curStarCount; i++)
                {
                    moveStars[i].transform.position = moveStarStartPos[i] + moveStarDirection[i] * animationCurve.Evaluate(timer / moveStarTime);
                }
                if (timer >= moveStarTime)
                {
                    // 切换到下一阶段
                    ChangeStatus(EmMyStatus.ProgressGrow);
                    moveStarGroup.SetActive(false);
                }
                break;
            case EmMyStatus.ProgressGrow:
                // The final frame snaps to endValue, so timer overshoot or a curve that does not
                // end at 1 still leaves the exact value.
                if (timer > progressGrowTime)
                {
                    //末尾结束处理
                    progressSlider.value = endValue;
                    
                    var particle = progressSlider.transform.GetComponentInChildren<UIParticleEffect>();
                    if (particle != null)
                    {
                        // Particle x is the foreground's local x plus value times its width: at x
                        // -100, width 200 and value 0.25, it lands at -50.
                        float localX = progressSlider.foregroundWidget.transform.localPosition.x + progressSlider.value * progressSlider.foregroundWidget.width;
                        particle.transform.localPosition = new Vector3(localX, progressSlider.foregroundWidget.transform.localPosition.y, 0);
                    }
                    if (newOpenBox != null)
                    {
                        // 切换到下一阶段
                        ChangeStatus(EmMyStatus.OpenBox);
                    }
                    else
                    {
                        // 结束
                        ChangeStatus(EmMyStatus.None);
                        // Without a box, the callback fires as ProgressGrow ends; with a box, it
                        // waits for OpenBox and EndDelay.
                        if (playEndCallback != null) { playEndCallback(); }
                    }
                }
                else
                {
                    //中间过程处理
                    progressSlider.value = startValue + (endValue - startValue) * animationCurve.Evaluate(timer / progressGrowTime);
                   
                    var particle = progressSlider.transform.GetComponentInChildren<UIParticleEffect>();
                    if (particle != null)
                    {
                        float localX = progressSlider.foregroundWidget.transform.localPosition.x + progressSlider.value * progressSlider.foregroundWidget.width;
                        particle.transform.localPosition = new Vector3(localX, progressSlider.foregroundWidget.transform.localPosition.y, 0);
                    }
                }
                break;
            case EmMyStatus.OpenBox:
                if (timer > openBoxTime)
                {
                    // The can-get effect follows the open effect, which ChangeStatus started on
                    // entering OpenBox, after openBoxTime.
                    newOpenBox.PlayCanGetEffect();
                    ChangeStatus(EmMyStatus.EndDelay);
                }
                break;
            case EmMyStatus.EndDelay:
                if (timer > endDelayTime)
                {
                    if (playEndCallback != null) { playEndCallback(); }
                    ChangeStatus(EmMyStatus.None);
                }
                break;
        }
    }

    private void ChangeStatus(EmMyStatus newStatus)
    {
        // Entering the current status again does nothing, so calling Play while ShowStar runs
        // neither restarts the reveal nor resets the timer.
        if (myStatus == newStatus) { return; }

        myStatus = newStatus;
        timer = 0;

        switch (newStatus)
        {
            case EmMyStatus.ShowStar:
                moveStarGroup.gameObject.SetActive(true); 
                if (waveStarSprite != null)
                {
                    moveStarGroup.transform.position = waveStarSprite.transform.position;
                }
                for (int i = 0; i < 3; i++)
                {
                    moveStars[i].SetActive(false);
                    moveStars[i].transform.localPosition = initialStarPos[i];
                }
                break;

            case EmMyStatus.MoveStars:
                Vector3 targetPoint = Vector3.zero;
                // Target x is the background width times (startValue - 0.5) in slider space: width
                // 400 and startValue 0.25 give -100, which is then turned into world space.
                targetPoint.x = progressSlider.backgroundWidget.width * (startValue - 0.5f);
                targetPoint = progressSlider.transform.localToWorldMatrix.MultiplyPoint(targetPoint);
                for(int i = 0; i<3; i++)
                {
                    // Directions are taken from each star's world position when the phase begins,
                    // after the group was moved to the wave sprite.
                    moveStarStartPos[i] = moveStars[i].transform.position;
                    moveStarDirection[i] = targetPoint - moveStarStartPos[i];
                }
                break;

            case EmMyStatus.ProgressGrow:
                break;

            case EmMyStatus.OpenBox:
                // The static openingBox is set only around the two calls that open the box, then
                // cleared.
                FbStarAwardBox.openingBox = newOpenBox;
                newOpenBox.SetBoxPicAwardState(EmAwardState.CAN_GET);
                newOpenBox.PlayOpenEffect();
                FbStarAwardBox.openingBox = null;
                break;
        }
    }
    public void PrepairePlayA(UISprite waveStarSprite, int preStar, int curStar)
    {
        this.preStarCount = preStar;
        this.curStarCount = curStar;
        this.iStar = preStar;
        this.waveStarSprite = waveStarSprite;
    }
    public void PrepairePlayB(UISlider slider, float sliderStarValue, float sliderEndValue, FbStarAwardBox newOpenBox)
    {
        this.progressSlider = slider;
        this.startValue = sliderStarValue;
        this.endValue = sliderEndValue;
        this.newOpenBox = newOpenBox;
    }

    VoidDelegate playEndCallback;
    public void Play(VoidDelegate playEndCb)
    {
        // Start positions are captured once, on the first Play, and every later ShowStar resets
        // the stars to them.
        if (!isInited)
        {
            for (int i=0; i<3; i++)
            {
                initialStarPos[i] = moveStars[i].transform.localPosition;
            }
            isInited = true;
        }
        ChangeStatus(EmMyStatus.ShowStar);
        // The callback is stored after the status change; only the end branches in Update call it.
        playEndCallback = playEndCb;
    }
}
