/*
 * Drives one card in a flip-to-reveal pick: while face down it pulses larger and back on a timer,
 * and OpenCard reveals its reward and plays the flip. The controlling panel calls InitUI to start
 * a round, SetMsgAndHandler to receive clicks, and OpenCard for each card. The isOpen flag stops
 * the pulse loop and makes OpenCard run once per round; isClickedCard marks the card the player
 * chose so only it plays the opened effect.
 */
using UnityEngine;

public class OrnamentPickResultCard : MonoBehaviour
{
    public static Vector3 CARD_BIG_SCALE = new Vector3(1.1f, 1.1f, 1.1f);
    public static Vector3 CARD_NORMAL_SCALE = Vector3.one;
    public const float TWEENCARD_INTERVAL = 2f;//扑克牌间隔变小变大的时间间隔
    public const float TWEENCARD_TIME = 0.1f;//扑克牌变小变大动画时间

    public UIIconCtrl awardItem;//道具的位置
    public int index;//牌的索引
    public TurnCardCtrl turnCard;//翻牌动画
    public UIParticleEffect openedEffect;

    private GameObject handler;//自己的处理者，一般为PanelCtrl 
    private string openMsg;//被点击的话发出去的消息

    private bool isOpen;//是否已经翻开牌
    private bool isClickedCard;//是否是被点击了
    /// <summary>
    /// 停止显示卡牌，立刻显示卡牌正面，供控制翻牌的Panel调用
    /// </summary>
    public void StopCoroutineToShowCardInfo()
    {
        StopAllCoroutines();
        transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 开启卡牌动画
    /// </summary>
    public void InitUI()
    {
        CancelInvoke();
        // Staggers the first pulse by 0.6 seconds per index, e.g. index 2 starts at 1.2 seconds.
        // CancelInvoke drops any pulses or flips still pending from the previous round.
        Invoke("PlayTweenAnimation", 0.3f * index * 2); 
        awardItem.SetNone();

        isOpen = false;
        isClickedCard = false;
        turnCard.InitUI();
    }

    /// <summary>
    /// 设置被点击后的回调消息
    /// </summary>
    /// <param name="hand"></param>
    /// <param name="msg"></param>
    public void SetMsgAndHandler(GameObject hand, string msg)
    {
        handler = hand;
        openMsg = msg;
    }

    /// <summary>
    /// 被点击
    /// </summary>
    public void OnBtnOpenCardClicked()
    {
        if (handler != null && !string.IsNullOrEmpty(openMsg))
        {
            isClickedCard = true;
            // isClickedCard is set before the message is sent. If the handler calls OpenCard
            // during SendMessage, the later flip still sees that this was the chosen card.
            handler.SendMessage(openMsg, this);//发送消息
        }
    }

    /// <summary>
    /// 强制打开该牌
    /// </summary>
    /// <param name="id"></param>
    /// <param name="delayTime"></param>
    public void OpenCard(int id ,float delayTime = 0f)
    {
        // isOpen is set here and only cleared by InitUI, so each card is revealed at most once per
        // round.
        if (isOpen)//已经打开过了，不翻牌
        {
            return ;
        }
        isOpen = true;
        transform.localScale =CARD_NORMAL_SCALE;
        //显示道具信息
        CardTemplateVO vo = CardTemplateVODataCenter.GetTemplateVO(id, true);
        if (vo != null)
        {
            RewardData rewardData = new RewardData();
            rewardData.rewardCount = vo.itmeNum;
            rewardData.rewardId = vo.itmeID;
            rewardData.rewardKind = vo.itmeType;

            // Builds the display bundle from the card's reward kind and ID, then overrides its
            // count with the card's item count.
            CommonItemInfoBundle itemInfo = MaterialOriginPanel.GetCommonItemInfo(rewardData.rewardKind, rewardData.rewardId);
            itemInfo.ownCount = rewardData.rewardCount;
            awardItem.SetInfoWithJudge(itemInfo,true);
            //如果是元宝则飞往元宝
            if (vo.itmeType == 2 && delayTime == 0)
            {
                UIMoneyPanel.PlayYuanBaoEffect();
            }
        }
        else
        {
            Debug.LogError("翻牌的id不存在，id = " + id);
        }
        Invoke("PlayTurnCardAnimation", delayTime);
    }

    private void PlayTurnCardAnimation()
    {
        turnCard.PlayTurnCardAni();
        // Only the chosen card plays the opened effect, 0.6 seconds after its flip starts.
        if (isClickedCard)
        {
            Invoke("PlayOpenedEffect", 0.6f);
        }
    }

    /// <summary>
    /// One pulse cycle: grows to 1.1 over 0.1 seconds, then PlayTweenSmallAnimation shrinks it back
    /// and schedules the next pulse 2 seconds later. The loop ends once isOpen is true, with the
    /// scale reset to 1.
    /// </summary>
    private void PlayTweenAnimation()
    {
        transform.localScale = CARD_NORMAL_SCALE; 
        if (!isOpen)
        {
            TweenScale.Begin(this.gameObject, TWEENCARD_TIME, CARD_BIG_SCALE);
            Invoke("PlayTweenSmallAnimation", TWEENCARD_TIME);
        }
    }

    private void PlayTweenSmallAnimation()
    {
        if (!isOpen)
        {
            TweenScale.Begin(this.gameObject, TWEENCARD_TIME, CARD_NORMAL_SCALE);
            Invoke("PlayTweenAnimation", TWEENCARD_INTERVAL); 
           
        }
        else
        {
            transform.localScale = CARD_NORMAL_SCALE;
        }
    }

    private void PlayOpenedEffect()
    {
        openedEffect.Play();
    }
}
