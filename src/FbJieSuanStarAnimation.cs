/*
 * Animates result stars, each with its own timer and state in three-slot arrays. After its own
 * start delay a yellow star appears scaled up, shrinks to its final scale over scaleTime, starts
 * its splash effect and counts as finished. Update advances each active star every frame. Once all
 * stars have finished, it calls the callback and disables the component, which stops updates until
 * Play enables it again. testBtn lets Play be triggered from the Inspector.
 */
using UnityEngine;

public class FbJieSuanStarAnimation : MonoBehaviour {

    public float[] scaleStartDelayTimeArray;
    public GameObject[] yellowStarArray;
    public GameObject[] grayStarArray;
    public ParticleSystem[] splashEffectArray;    
    public ParticleSystem threeStarsEffect;

    private AnimationPlayEndDelegate callBackDel;
    private int finishedStars;//结束了几颗star

    private float[] timerArray = new float[3];
    private EmMyStatus[] statusArray = new EmMyStatus[3];
    public float scaleTime = 0.2f;
    public float startScale = 10.0f;
    public float endScale = 1f;

    public bool testBtn;
    public int testStars;
    private int starCount = -1;
    void OnEnable()
    {
        // Runs whenever the component becomes enabled, including the enable in Play, so the splash
        // effects start hidden for each run.
        for (int j = 0; j < splashEffectArray.Length; j++)
        {
            splashEffectArray[j].gameObject.SetActive(false);
        }
    }

    void Update()
    {
        if (testBtn)
        {
            Play(testStars, null);
            testBtn = false;
        }

        // starCount starts at -1, so nothing animates before the first Play.
        if (starCount <= 0)
        {
            return;
        }

        for (int i = 0; i < starCount; i++)
        {
            UpdateStarAnima(i);
        }

        if (finishedStars >= starCount)
        {
            //1.动画结束，调用回调函数
            if (callBackDel != null)
            {
                callBackDel();
            }
            //2.关闭脚本
            this.enabled = false;
        }
    }

    private void UpdateStarAnima(int i)
    {
        EmMyStatus status = statusArray[i];
        float timer = timerArray[i];

        // Caps the step at 0.04 seconds per frame, so a long frame cannot skip most of a delay or
        // scale.
        float deltaTime = Time.deltaTime > 0.040f ? 0.040f : Time.deltaTime;
        float startDelayTime = scaleStartDelayTimeArray[i];

        switch (status)
        {
            case EmMyStatus.None:
                return;
            case EmMyStatus.ScaleSartDelay:
                timer += deltaTime;
                if (timer > startDelayTime)
                {
                    yellowStarArray[i].SetActive(true);
                    yellowStarArray[i].transform.localScale = new Vector3(startScale, startScale, startScale);
                    ChangeStatus(i, EmMyStatus.Scale);
                }
                break;
            case EmMyStatus.Scale:
                timer += deltaTime;
                // Progress is clamped to 1 once the timer reaches scaleTime. With startScale 10,
                // endScale 1 and scaleTime 0.2, a timer of 0.1 gives progress 0.5 and a scale of
                // 10 + (1 - 10) × 0.5 = 5.5.
                float progress = 1;
                if (timer < scaleTime)
                {
                    progress = timer / scaleTime;

                }
                float value = startScale + (endScale - startScale) * progress;

                yellowStarArray[i].transform.localScale = new Vector3(value, value, value);
                if (timer > scaleTime)
                {
                    splashEffectArray[i].gameObject.SetActive(true);
                    splashEffectArray[i].Play();

                    ChangeStatus(i, EmMyStatus.ScaleEndDelay);
                }
                break;
            // This state lasts a single frame: it parks the star in None and counts it as
            // finished, so finishedStars rises once per star.
            case EmMyStatus.ScaleEndDelay:
                {
                    ChangeStatus(i, EmMyStatus.None);
                    finishedStars++;
                    break;
                }
        }

        //在此给原来数组赋值是防止switch中ChangeStatus修改的值被后面的覆盖
        //为保世界的正常运转，千万不要在switch中修改原始的局部变量的值像这样：	status = vE;！！！

        if (status == statusArray[i])
        {
            // When ChangeStatus ran, the stored status no longer matches the local copy, so the
            // write-back is skipped and the freshly zeroed timer is kept. For example, a star
            // leaving its start delay at 0.15 seconds keeps 0, not 0.15.
            statusArray[i] = status;
            timerArray[i] = timer;
        }
    }

    private void ChangeStatus(int i, EmMyStatus newStatus)
    {
        statusArray[i] = newStatus;
        timerArray[i] = 0.0f;
    }

    public void Play(int stars, AnimationPlayEndDelegate del)
    {
        // Re-enabling is needed because Update disables the component when the previous run
        // finished.
        this.enabled = true;
        callBackDel = del;

        for (int i = 0; i < yellowStarArray.Length; i++)
        {
            yellowStarArray[i].SetActive(false);
        }

        starCount = stars;
        // A zero star count is logged and treated as three stars.
        if (starCount == 0)
        {
            Debug.LogWarning("发送星级为0");
            starCount = 3;
        }
        finishedStars = 0;
        for (int i = 0; i < starCount; i++)
        {
            ChangeStatus(i, EmMyStatus.ScaleSartDelay);
        }
    }
}
