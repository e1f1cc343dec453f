/*
 * Pops a button into view by scaling it linearly from startScale to endScale, holding briefly,
 * then calling the optional callback. Play starts the sequence and Update drives it.
 */
using UnityEngine;

public class FbJieSuanWinBtnAnimation : MonoBehaviour
{
    private enum EmMyStatus
    {
        None,
        Scale,
        ScaleEndDelay,
    }

    public float scaleTime = 0.2f;

    public float scaleEndDelayTime = 0.2f;

    public float startScale = 0.1f;

    public float endScale = 1f;

    private AnimationPlayEndDelegate callBackDel;

    private EmMyStatus myStatus;

    private float timer = 0;

    private float deltaTime
    {
        get
        {
            return Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime;
        }
    }

    private void Update()
    {
        switch (myStatus)
        {
            case EmMyStatus.None:
                break;
            case EmMyStatus.Scale:
                timer += deltaTime;
                // scaleTick runs from 0 to 1 over scaleTime and is held at 1 afterwards. At timer
                // 0.1 with the defaults, scale = 0.1 + 0.9 × 0.5 = 0.55.
                float scaleTick = 1;
                if (timer < scaleTime)
                {
                    scaleTick = timer / scaleTime;
                }
                float scale = startScale + (endScale - startScale) * scaleTick;
                transform.localScale = new Vector3(scale, scale, scale);
                if (timer > scaleTime)
                {
                    ChangeStatus(EmMyStatus.ScaleEndDelay);
                }
                break;
            case EmMyStatus.ScaleEndDelay:
                timer += deltaTime;
                if (timer > scaleEndDelayTime)
                {
                    if (callBackDel != null)
                    {
                        callBackDel();
                    }

                    // Returning to None stops both the scaling and any further callbacks until
                    // Play runs again.
                    ChangeStatus(EmMyStatus.None);
                }
                break;
        }
    }

    private void ChangeStatus(EmMyStatus newStatus)
    {
        timer = 0;
        myStatus = newStatus;
    }

    public void Play(bool isshow, AnimationPlayEndDelegate del = null)
    {
        callBackDel = del;
        gameObject.SetActive(true);
        // Zero scale keeps the button invisible until the first Update sets it near startScale.
        transform.localScale=Vector3.zero;
        ChangeStatus(EmMyStatus.Scale);
    }

    private void OnClick()
    {
    }
}
