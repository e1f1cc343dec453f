/*
 * Plays the luck gain after a draw as a timed state machine. Play computes the slider and label
 * start and end values from the server luck total and the lucky item threshold, then sets the
 * first state; Update advances the current state each frame using timer. The sequence runs from
 * the flying luck effect to the slider fill. Once luck reaches the threshold, or a lucky item was
 * received, it goes on to an item shake, an item flight and the reward list. clickMask is on
 * during each phase and off at each hand-off.
 */
using UnityEngine;

public class TreasureLuckyAnimation : MonoBehaviour
{
    public GameObject clickMask;
    public UIParticleEffect luckyFlyEffect;    // 幸运值的飞行特效
    public UISlider luckySlider;    // 幸运值的slider
    public UILabel lblLuckyNum;     // 幸运值的数字
    public float luckyFlyStartPosY;
    public float luckyFlyEndPosY;
    public float luckyEffectFlyTime;

    public GameObject luckyItem;    // 幸运道具  抖动之后的动画
    public float luckyShakeStartPosZ;
    public float luckyShakeEndPosZ;
    public float luckyShakeTime;

    public float luckyItemFlyTime;
    public float luckyItemFlyStartPosX;
    public float luckyItemFlyEndPosX;
    public float luckyItemFlyStartPosY;
    public float luckyItemFlyEndPosY;

    public GameObject luckTipGameObject;
    public Transform luckTipTargetTransform;

    private EnumAniStatus myStatus;        // 用来记录当前播放的动画
    /// <summary>
    /// Seconds the slider takes to move from its start value to its end value.
    /// </summary>
    private const float sliderFreq = 0.25f; // 新的slider 平滑的播放 

    private float timer;                    // 用来计算已经播放的时间
    private float luckyTotalValue;          // 玩家当前幸运值的总的数值
    private float luckyStartValue;          // 动画播放之前得幸运值进度条的数值
    private float luckyEndValue;            // 动画播放之后的幸运值
    private int critValue;                  // 当前暴击的倍数
    private float luckPencent;              // 幸运值看兑换一个道具 需要的
    private int luckyStartNum;              // 当前幸运值的总数
    private int luckyEndNum;                // 兑换之后得幸运值

    public UIParticleEffect rewardEffect;

    void Update()
    {
        if (myStatus == EnumAniStatus.None) return;
        // The step is capped so one long frame cannot skip a phase: a 0.1 s frame advances timer
        // by only 0.04.
        float delta = UnityEngine.Time.deltaTime > 0.04f ? 0.04f : UnityEngine.Time.deltaTime;


        switch (myStatus)
        {
            case EnumAniStatus.LuckyFlyStart:   // 幸运值飞行
                clickMask.SetActive(true);
                timer += delta;
                luckyFlyEffect.Play(luckyEffectFlyTime);
                
                // ratio runs from 0 to 1 over luckyEffectFlyTime and then stays at 1, so the
                // effect stops at luckyFlyEndPosY.
                float ratio = timer < luckyEffectFlyTime ? timer / luckyEffectFlyTime : 1;
                Vector3 pos = luckyFlyEffect.transform.localPosition;
                pos.y = luckyFlyStartPosY + (luckyFlyEndPosY - luckyFlyStartPosY) * ratio;
                luckyFlyEffect.transform.localPosition = pos;
                if (timer > luckyEffectFlyTime)
                {
                    // A positive crit multiplier shows the crit tip once, when the flight ends.
                    if (critValue > 0)
                    {
                        OnLuckDouble(critValue);
                    }
                    clickMask.SetActive(false);
                    ChangeStatus(EnumAniStatus.LuckyFlyEnd);
                }
                break;
            case EnumAniStatus.LuckyFlyEnd:     // 幸运值飞完了
                timer += delta;
                clickMask.SetActive(true);
                if (timer > sliderFreq)
                {
                    LotteryCGMessage.CG_Show_Lottery(true); // 发送自界面的协议
                    clickMask.SetActive(false);
                    ChangeStatus(EnumAniStatus.None);
                    // The check uses the total after the gain. The isReceiveLuckyItem flag also
                    // starts the item animation, and it is cleared so that happens once.
                    if (luckyTotalValue >= luckyPropsTemplateVODataCenter.GetTemplateVO(TreasureDataCenter.GetTreasureServerData().luckypropsid).luckyValue ||
                        TreasureDataCenter.isReceiveLuckyItem)
                    {
                        TreasureDataCenter.isReceiveLuckyItem = false;
                        ChangeStatus(EnumAniStatus.LuckyItemShake);
                    }
                    else
                    {
                        // Below the threshold, the sequence ends with a slider refresh notice.
                        DynamicDataCenter.ReceiveData(EmDataType.TREASURE_UPDATESLIDER, 1);
                    }
                }
                else
                {
                    // Example: luck 30 gaining 50 toward a threshold of 100 moves the slider from
                    // 0.3 to 0.8 and the label from 30/100 to 80/100 over 0.25 s.
                    luckySlider.value = luckyStartValue + (luckyEndValue - luckyStartValue) * timer / sliderFreq;
                    float luckyValue = luckyStartNum + (luckyEndNum - luckyStartNum) * timer / sliderFreq;
                    if (luckyValue >= luckPencent)
                    {
                        // The shown number is capped at the threshold, so 80 plus 40 reads
                        // 100/100, not 120.
                        luckyValue = luckPencent;
                    }
                    lblLuckyNum.text = string.Format("{0}/{1}", (int)luckyValue, luckPencent);
                }
                break;
            case EnumAniStatus.LuckyItemShake:  // 幸运值道具的抖动
                clickMask.SetActive(true);
                timer += delta;
                // Mathf.Lerp clamps timer to 1, and the angles swap every frame, so the rotation
                // jumps between the two values to make the shake.
                luckyItem.transform.localRotation =
                    Quaternion.Euler(new Vector3(0, 0, Mathf.Lerp(luckyShakeStartPosZ, luckyShakeEndPosZ, timer)));
                float tempStartPosZ = luckyShakeEndPosZ;
                luckyShakeEndPosZ = luckyShakeStartPosZ;
                luckyShakeStartPosZ = tempStartPosZ;

                luckySlider.value = 1;
                lblLuckyNum.text = string.Format("{0}/{1}", luckPencent, luckPencent);
                if (timer > luckyShakeTime)
                {
                    // Rotation is reset once luckyShakeTime has passed.
                    luckyItem.transform.localRotation = Quaternion.identity;
                    clickMask.SetActive(false);
                    ChangeStatus(EnumAniStatus.LuckyItemFly);
                }
                break;
            case EnumAniStatus.LuckyItemFly:    // 幸运值道具飞
                clickMask.SetActive(true);
                timer += delta;
                luckyFlyEffect.Play(luckyEffectFlyTime);
                // Same 0-to-1 ratio as the luck flight, timed by luckyItemFlyTime.
                ratio = timer < luckyItemFlyTime ? timer / luckyItemFlyTime : 1;
                pos = luckyItem.transform.localPosition;
                pos.x = luckyItemFlyStartPosX + (luckyItemFlyEndPosX - luckyItemFlyStartPosX) * ratio;
                pos.y = luckyItemFlyStartPosY + (luckyItemFlyEndPosY - luckyItemFlyStartPosY) * ratio;
                luckyFlyEffect.transform.localPosition = pos;
                if (timer > luckyItemFlyTime)
                {
                    ChangeStatus(EnumAniStatus.None);
                    DynamicDataCenter.ReceiveData(EmDataType.TREASURE_UPDATESLIDER, 1);
                    // After a one-second reward effect, the collected lucky item ids become reward
                    // entries. The list is cleared so they do not show twice, and the draw view is
                    // requested again.
                    rewardEffect.Play(1f, () =>
                        {
                            clickMask.SetActive(false);
                            CommonRewardPanel.Clear();
                            for (int i = 0; i < TreasureDataCenter.receiveLuckyItemList.Count; i++)
                            {
                                luckyPropsTemplateVO tempVO =
                                    luckyPropsTemplateVODataCenter.GetTemplateVO(TreasureDataCenter.receiveLuckyItemList[i]);
                                CommonRewardPanel.NewItem(tempVO.itemType, tempVO.itemID, tempVO.itemNum);
                            }
                            TreasureDataCenter.receiveLuckyItemList.Clear();
                            CommonRewardPanel.ShowList();
                            LotteryCGMessage.CG_Show_Lottery(true);
                        });
                }
                break;
        }
    }


    public void ChangeStatus(EnumAniStatus newStatus)
    {
        // Every state times itself from zero after a change.
        timer = 0;
        myStatus = newStatus;
    }

    /// <summary>
    /// 播放幸运值动画
    /// </summary>
    /// <param name="tempLuckNum"></param>
    /// <param name="tempLuckCritCount"></param>
    /// <param name="animStatus"></param>
    public void Play(int tempLuckNum, int tempLuckCritCount, EnumAniStatus animStatus)
    {
        critValue = tempLuckCritCount;
        luckyTotalValue = TreasureDataCenter.GetTreasureServerData().luck;
        luckPencent = luckyPropsTemplateVODataCenter.GetTemplateVO(TreasureDataCenter.GetTreasureServerData().luckypropsid).luckyValue;
        // Slider values are fractions of the threshold, while the integer counts drive the label.
        luckyStartValue = luckyTotalValue / luckPencent;
        luckyStartNum = (int)luckyTotalValue;

        luckyTotalValue += tempLuckNum;
        luckyEndNum = (int)luckyTotalValue;
        luckyEndValue = luckyTotalValue / luckPencent;
        ChangeStatus(animStatus);
    }


    /// <summary>
    /// 暴击的特效
    /// </summary>
    public void OnLuckDouble(int tempStrike)
    {
        // The tip copy is parented here at unit scale and shows the multiplier followed by the
        // localized crit text.
        GameObject luckTip = UnityEngine.Object.Instantiate(luckTipGameObject);
        luckTip.transform.parent = transform;
        luckTip.transform.localScale = new Vector3(1, 1, 1);
        UIEquipEnhanceSuccessTips effectTip = luckTip.GetComponent<UIEquipEnhanceSuccessTips>();
        effectTip.ShowTips(tempStrike + StormLocalization.Get("Treasure_CritCount"), luckTipTargetTransform);
    }
}
