/*
 * Reveals the child result cards one at a time, using a timed state sequence run from Update, then
 * fires a completion callback. Play gathers the cards, hides them and arms the first step. Each
 * card then passes through a start delay, an active phase and an end delay. In the active phase
 * the card is shown and the shared appear effect is moved onto it. In the end delay the effect
 * stops and the index moves to the next card. The timer resets on every state change and advances
 * by a capped frame time.
 */
using UnityEngine;

/// <summary>
/// 战后结算的卡片动画：闪光特效；
/// </summary>
public class FbJieSuanCardAnimation : MonoBehaviour
{
    //四个做动画的道具
    [HideInInspector]
    public OrnamentPickResultCard[] splashEffectObjectArray;

    //出现的特效
    public UIParticleEffect appearEffect;

    //动画执行完后调用的方法
    private AnimationPlayEndDelegate callBackDel;

    /// <summary>
    /// With these defaults each card takes at least 0.1 + 0.2 + 0.2 = 0.5 seconds, because each
    /// phase exits only once its timer exceeds its limit. Four cards therefore need about two
    /// seconds.
    /// </summary>
    public float activeStartDelayTime = 0.1f;
    //亮起时间
    public float activeTime = 0.2f;
    public float activeEndDelayTime = 0.2f;

    //成功执行了几个动画
    private int awardCtrlCount = -1;

    private EmMyStatus myStatus;
    private float timer;
    private int curAwardCtrlIndex;

    /// <summary>
    /// Caps one frame's step at 0.04 seconds, so a stalled frame advances a phase by no more than
    /// that.
    /// </summary>
    private float deltaTime { get { return Time.deltaTime > 0.040f ? 0.040f : Time.deltaTime; } }

    //更新动画
    void Update()
    {
        // Before Play the count is -1 and the index is 0, and after the last card the index equals
        // the count. In both cases Update does nothing here.
        if (curAwardCtrlIndex >= awardCtrlCount)
        {
            return;
        }
        switch (myStatus)
        {
            case EmMyStatus.None:
                {
                    break;
                }
            case EmMyStatus.activeStartDelay:
                {
                    timer += deltaTime;
                    if (timer > activeStartDelayTime)
                    {
                        ChangeStatus(EmMyStatus.active);
                    }
                    break;
                }
            case EmMyStatus.active:
                {
                    timer += deltaTime;//增加计时器
                    splashEffectObjectArray[curAwardCtrlIndex].gameObject.SetActive(true);
                    PlayAppearEffect(true, splashEffectObjectArray[curAwardCtrlIndex]);
                    if (timer > activeTime)
                    {
                        ChangeStatus(EmMyStatus.activeEndDelay);
                    }

                    break;
                }
            case EmMyStatus.activeEndDelay:
                {
                    timer += deltaTime;
                    if (timer > activeEndDelayTime)
                    {
                        PlayAppearEffect(false);
                        //这个结束了

                        curAwardCtrlIndex++;
                        //如果还有卡片，重新开始一个流程
                        if (curAwardCtrlIndex < awardCtrlCount)
                        {
                            ChangeStatus(EmMyStatus.activeStartDelay);
                        }
                        else
                        {
                            if (callBackDel != null)
                            {
                                callBackDel();
                            }
                            ChangeStatus(EmMyStatus.None);
                        }
                    }
                    break;
                }

        }
    }

	private void ChangeStatus(EmMyStatus newStatus)
	{
		timer = 0;
		myStatus = newStatus;
	}

	public void Play(AnimationPlayEndDelegate del)
	{
		callBackDel = del;
		// GetComponentsInChildren without arguments returns only active children, so the cards are
		// collected as they are at this call and then hidden until their turn.
		splashEffectObjectArray = GetComponentsInChildren<OrnamentPickResultCard>();

		awardCtrlCount = splashEffectObjectArray.Length;
		curAwardCtrlIndex = 0;
		//开始动画
		for (int i = 0; i < awardCtrlCount; i++)
		{
			splashEffectObjectArray[i].gameObject.SetActive(false);
		}

		ChangeStatus(EmMyStatus.activeStartDelay);
		// With no cards the check at the top of Update skips all work, so the callback has to be
		// invoked here instead.
		if (awardCtrlCount == 0 && callBackDel != null)
		{
			callBackDel();
		}

	}

    private void PlayAppearEffect(bool isPlay, OrnamentPickResultCard ctrl = null)
    {
        if (isPlay && ctrl != null)
        {
            appearEffect.Play();
            // The single effect instance is reparented under the current card and centred on it,
            // so it follows whichever card is lit.
            appearEffect.transform.parent = ctrl.transform;
            appearEffect.transform.localPosition = Vector3.zero;
        }
        else
        {
            appearEffect.Stop();
        }
    }

    //动画状态
    private enum EmMyStatus
    {
        None = 0,
        activeStartDelay,//亮起前延时
        active,//亮起中
        activeEndDelay,//亮起后延时
    }
}
