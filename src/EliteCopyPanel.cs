/*
 * Runs the elite copy stage screen: a grid of face-down cards that are revealed one at a time
 * through server requests, plus tili pips, key fragment counters, a boss or elite monster preview
 * with its drops, and a next-stage button. Opening the panel registers three DynamicDataCenter
 * callbacks (stage info, card open, box open) and asks for stage info, and closing removes all
 * three. Stage info is stored in EliteCopyManager and copied onto the card controls, and tweens
 * then deal the cards to their grid positions. Each card-open reply updates the manager data and
 * the card views, plays the flip, and then shows a first-time tip, tili effects or the preview.
 * curryClickCard carries the last clicked card from OnClickCard through ShowBossInfo to SendInto,
 * and IsGetJoker decides whether the next stage can be requested.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
//精英副本
public class EliteCopyPanel : UIPanelCtrlBase
{
    /// <summary>
    /// Last clicked card. ShowBossInfo and SendInto both read it instead of taking a card argument,
    /// so they act on whichever card was clicked most recently.
    /// </summary>
    private EliteCopyCardsCtrl curryClickCard;
    public GameObject contentRoot;
    public GameObject cardObj;
    public Transform cardSpGrid;
    /// <summary>
    /// Card controls keyed by the 1-based index of their child under cardSpGrid. A server boxId
    /// reaches a card only when it equals that index, and the lookups skip ids that have no entry.
    /// </summary>
    private Dictionary<int, EliteCopyCardsCtrl> cardObjDic = new Dictionary<int, EliteCopyCardsCtrl>();
    /// <summary>
    /// Reused buffer for the key reward popup. It is cleared before each fill and then handed to
    /// CommonRewardPanel.
    /// </summary>
    private List<RewardData> keysList = new List<RewardData>();

    //顶部显示相关
    /// <summary>
    /// /体力
    /// </summary>
    public UILabel tiliText;
    /// <summary>
    ///钥匙+钥匙碎片 
    /// </summary>
    public UILabel keysText;
    /// <summary>
    ///钥匙碎片
    /// </summary>
    public UILabel keysGragmentText;
    /// <summary>
    /// 奖励箱子的object
    /// </summary>
    public GameObject RewardBoxObj;
    /// <summary>
    /// 有钥匙的动画显示
    /// </summary>
    public GameObject haveKeyEffect;
    /// <summary>
    /// 该层的开启等级
    /// </summary>
    public UILabel levelText;
    /// <summary>
    /// (已翻牌/牌总数)
    /// </summary>
    public UILabel progressText;
    /// <summary>
    /// 5个体力显示
    /// </summary>
    public List<UISprite> tileChiObjs;
    /// <summary>
    /// 下一关按钮object 未开启时置灰
    /// </summary>
    public GameObject nextCopyObj;
    /// <summary>
    /// 下一关开放等级
    /// </summary>
    public UILabel nextCopyText;
    /// <summary>
    /// 点击遮罩
    /// </summary>
    public GameObject ClickMask;
    //得到小丑时 开一次
    private bool IsGetJoker;
    /// <summary>
    /// 自动开卡牌
    /// </summary>
    private bool isAutoOpenCard;
    /// <summary>
    /// 翻牌进度
    /// </summary>
    private int progress;
    /// <summary>
    /// 总卡牌数
    /// </summary>
    private int allBeans;

    /// <summary>
    /// Card-open reply held back while the joker card's reveal plays. OnOpenCardTweenFinish later
    /// reveals its cards one by one, and OneByOneShowCard clears it after the last card.
    /// </summary>
    private GC_Elisitcopy_open_Msg JokerOpenMessage;

    public ParticleSystem getTiliEffect;
    public ParticleSystem lostTiliEffect;
    /// <summary>
    /// 增加体力 特效位置补偿
    /// </summary>
    private Vector3 getTiLiEffectPos = new Vector3(-32, 0f, 0f);

    /// <summary>
    /// 减少体力 特效位置补偿
    /// </summary>
    private Vector3 lostTiliEffectPos = new Vector3(-34, -5, 0f);
    /// <summary>
    /// Set while a tili gain or loss effect runs. RefreshTiliShowWithEffect returns early until
    /// WaitEffectFinish clears it, so a later refresh does not start a second effect on top of the
    /// running one.
    /// </summary>
    private bool tiliEffectIsPlaying;

    private const int KeysItemId = 1008;//钥匙id
    /// <summary>
    /// Builds the card map once and stacks every card hidden at the world origin so the deal tween
    /// can move them out. It then registers the three reply handlers, hides the content until stage
    /// info arrives and requests that info.
    /// </summary>
    protected override void _OnOpen(params object[] obj)
    {
        InitCardList();
        InitCardListPos();
        SystemCGMessage.CG_OpenPanle(5, false);
        DynamicDataCenter.RequestData(EmDataType.ELISITCOPY_INFODATA, OnReceiveEliteCopyInfoData);
        DynamicDataCenter.RequestData(EmDataType.ELISITCOPY_OPENBOX, OnReveiveOpenBox);
        DynamicDataCenter.RequestData(EmDataType.ELISITCOPY_OPEN, OnReceiveEliteOpen);
        contentRoot.SetActive(false);
        ElisitcopyCGMessage.CG_Elisitcopy_Info(true);
        // Clicking the preview background hides the boss preview.
        UIEventListener.Get(bossShowBg).onClick = OnClickBossInfoBg;
    }
    /// <summary>
    /// Removes the data and handlers registered for the three types in _OnOpen.
    /// </summary>
    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ELISITCOPY_INFODATA);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ELISITCOPY_OPENBOX);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ELISITCOPY_OPEN);
    }

    /// <summary>
    /// Resets per-stage view state before the cards are refilled. The card map is kept because its
    /// keys come from the grid children. The next-stage button is first hidden, and
    /// SetNextCopyBtnShow then shows it in the locked tint only if a template exists for the next
    /// checkpoint.
    /// </summary>
    private void InitUIData()
    {
        curryClickCard = null;
        IsGetJoker = false;
        if (cardObjDic == null)
        {
            cardObjDic = new Dictionary<int, EliteCopyCardsCtrl>();
        }
        progress = 0;
        allBeans = 0;
        IsGetJoker = false;
        nextCopyObj.gameObject.SetActive(false);
        SetNextCopyBtnShow(false);
        JokerOpenMessage = null;
    }

    /// <summary>
    /// Returns to the entrance panel and passes 1 as its open argument.
    /// </summary>
    public void OnCloseClick()
    {
        UIPanelManagerLocal.instance.ClosePanel("City/EliteCopyPanel");
        UIPanelManagerLocal.instance.OpenPanel("City/CompetitiveEntranceUIpanel", 1);
    }
    /// <summary>
    /// 收到精英副本信息
    /// </summary>
    /// <param name="paras"></param>
    private void OnReceiveEliteCopyInfoData(params object[] paras)
    {
        // An empty reply leaves the screen as it was.
        if (paras.Length <= 0)
        {
            return;
        }
        GC_Elisitcopy_Info_Msg infoData = paras[0] as GC_Elisitcopy_Info_Msg;
        // A checkpointId above the stored one means the stage has advanced, so the old cards are
        // gathered back before the new layout is dealt. Otherwise (first info, or the same stage)
        // the cards are filled in place. The check reads the stored info before SetInfoDataInfo
        // overwrites it, so this order matters.
        if (Singleton<EliteCopyManager>.Instance.EliteCopyInfoData != null &&
            infoData.checkpointId > Singleton<EliteCopyManager>.Instance.EliteCopyInfoData.checkpointId)//关卡更新
        {
            Singleton<EliteCopyManager>.Instance.SetInfoDataInfo(paras[0] as GC_Elisitcopy_Info_Msg);
            RefreshTiliShow();
            SetUIContent();
            // In this branch InitCopyCard runs inside the coroutine after the gather tween, not
            // here.
            StartCoroutine(PlayRecoverThenSendCard());
        }
        else
        {
            Singleton<EliteCopyManager>.Instance.SetInfoDataInfo(paras[0] as GC_Elisitcopy_Info_Msg);
            RefreshTiliShow();
            SetUIContent();
            InitCopyCard(Singleton<EliteCopyManager>.Instance.EliteCopyInfoData.checkpointBoxBean);
            // A tip state of 1 marks the help as already shown. On the first visit the deal waits
            // until the help panel closes and calls OnCloseHelp. Later visits deal the cards
            // straight away.
            if (Singleton<EliteCopyManager>.Instance.GetEliteCopyTipState("EliteCopy_FirstOpenTipShow") != 1)
            {
                UIPanelManagerLocal.instance.OpenPanel("City/EliteCopyPanel_help",
                    new VoidDelegate(OnCloseHelp));
                Singleton<EliteCopyManager>.Instance.SetEliteCopyTipState("EliteCopy_FirstOpenTipShow", 1);
            }
            else
            {
                TweenCardList();
            }
        }
    }

    private void OnCloseHelp()
    {
        TweenCardList();
    }
    /// <summary>
    /// 初始化卡牌Ctrl的信息
    /// </summary>
    /// <param name="boxBeans"></param>
    private void InitCopyCard(List<CheckpointBoxBean> boxBeans)
    {
        // Clears the joker flag, the progress counters and the next-button state first, so a
        // redeal starts from the new bean list alone.
        InitUIData();
        // progress starts at the card count and drops for each card that is no longer Unopened,
        // so it counts cards still face down. Example: 20 cards with 6 revealed gives "14/20".
        progress = boxBeans.Count;
        allBeans = boxBeans.Count;
        for (int i = 0; i < boxBeans.Count; i++)
        {
            if (cardObjDic.ContainsKey(Singleton<EliteCopyManager>.Instance.EliteCopyInfoData.checkpointBoxBean[i].boxId))
            {
                EliteCopyCardsCtrl cardCtrl =
                    cardObjDic[Singleton<EliteCopyManager>.Instance.EliteCopyInfoData.checkpointBoxBean[i].boxId];
                cardCtrl.SetInfo(boxBeans[i]);
            }
            if (boxBeans[i].status != (int)EnumEliteCopyCardType.Unopened)
            {
                progress--;
            }
            // A joker already revealed in the loaded data unlocks the next-stage button below, the
            // same as revealing it live in OnReceiveEliteOpen.
            if (boxBeans[i].status == (int)EnumEliteCopyCardType.JokerBox)
            {
                IsGetJoker = true;
            }
        }
        progressText.text = string.Format("{0}/{1}", progress, boxBeans.Count);
        contentRoot.SetActive(true);
        SetNextCopyBtnShow(IsGetJoker);
    }

    /// <summary>
    /// Gathers the cards to the origin and fades them out, waits, then loads and deals the new
    /// layout. The 0.62 second wait leaves room for the gather tweens. Each of those lasts 0.2
    /// seconds and is offset per card by i × 0.02, which is 0.38 for the twentieth card.
    /// </summary>
    private IEnumerator PlayRecoverThenSendCard()
    {
        TweenCardList(false);
        yield return new WaitForSeconds(0.62f);
        InitCopyCard(Singleton<EliteCopyManager>.Instance.EliteCopyInfoData.checkpointBoxBean);
        TweenCardList();
    }

    /// <summary>
    /// Deals the cards when IsSendCard is true and gathers them otherwise, covering every card in
    /// the stored bean list. Dealing moves each card to its InitPosition and fades it in. Gathering
    /// moves it to Vector3.zero and fades it out. Does nothing until stage info has been stored.
    /// </summary>
    private void TweenCardList(bool IsSendCard = true)
    {
        if (Singleton<EliteCopyManager>.Instance==null || Singleton<EliteCopyManager>.Instance.EliteCopyInfoData==null)
        {
            return;
        }
        for (int i = 0; i < Singleton<EliteCopyManager>.Instance.EliteCopyInfoData.checkpointBoxBean.Count; i++)
        {
            if (cardObjDic.ContainsKey(Singleton<EliteCopyManager>.Instance.EliteCopyInfoData.checkpointBoxBean[i].boxId))
            {
                EliteCopyCardsCtrl cardCtrl =
                    cardObjDic[Singleton<EliteCopyManager>.Instance.EliteCopyInfoData.checkpointBoxBean[i].boxId];

                if (IsSendCard)
                {
                    // The third argument grows with list position (0, 0.02, 0.04 ...), so the
                    // cards move out one after another in bean order.
                    TweenPosition.Begin(cardCtrl.gameObject, 0.15f, i * 0.02f, cardCtrl.InitPosition);
                    TweenAlpha.Begin(cardCtrl.gameObject, 0.1f, 1, 0.0f);
                }
                else
                {
                    TweenPosition.Begin(cardCtrl.gameObject, 0.2f, i * 0.02f, Vector3.zero, true);
                    TweenAlpha.Begin(cardCtrl.gameObject, 0.2f, 0, 0.0f);
                }

            }
        }
    }

    /// <summary>
    ///初始化牌子
    /// </summary>
    private void InitCardList()
    {
        // Builds the map only once. When the panel is opened again, the existing entries are kept.
        if (cardObjDic != null && cardObjDic.Count > 0)
        {
            return;
        }
        // Keys run from 1 to childCount in child order, so the first child is key 1. A child
        // without an EliteCopyCardsCtrl is still added with a null value, which InitCardListPos
        // skips.
        for (int i = 1; i <= cardSpGrid.childCount; i++)
        {
            GameObject temp = cardSpGrid.GetChild(i - 1).gameObject;
            if (temp == null)
            {
                return;
            }
            EliteCopyCardsCtrl cardsCtrl = temp.transform.GetComponent<EliteCopyCardsCtrl>();
            cardObjDic.Add(i,cardsCtrl);
        }
    }
    /// <summary>
    /// Puts every card at the world origin with zero alpha, so TweenCardList's deal starts from one
    /// hidden stack.
    /// </summary>
    private void InitCardListPos()
    {
        if (cardObjDic == null || cardObjDic.Count <= 0)
        {
            return;
        }
        foreach (var itemobj in cardObjDic.Values)
        {
            if (itemobj != null)
            {
                itemobj.transform.position = Vector3.zero;
                itemobj.gameObject.GetComponent<UIWidget>().alpha = 0;
            }
        }
    }
    /// <summary>
    /// 点击牌子
    /// </summary>
    /// <param name="para"></param>
    public void OnClickCard(object para)
    {
        // An unopened card goes to the server and flips only when OnReceiveEliteOpen gets the
        // reply. A revealed boss or elite monster card reopens the preview. Clicks on cards with
        // any other status do nothing.
        curryClickCard = para as EliteCopyCardsCtrl;
        if (curryClickCard.cardData.status == (int)EnumEliteCopyCardType.Unopened)
        {
            ElisitcopyCGMessage.CG_Elisitcopy_open(curryClickCard.cardData.boxId);
        }
        else if (curryClickCard.cardData.status == (int)EnumEliteCopyCardType.Boss ||
            curryClickCard.cardData.status == (int)EnumEliteCopyCardType.EliteMonster)
        {
            ShowBossInfo();
        }
    }
    /// <summary>
    /// 翻牌收到的消息
    /// </summary>
    /// <param name="param"></param>
    private void OnReceiveEliteOpen(params object[] param)
    {
        if (param == null || param.Length <= 0)
        {
            return;
        }
        GC_Elisitcopy_open_Msg msg = param[0] as GC_Elisitcopy_open_Msg;
        //没有开死亡牌 和 不是自动开牌的时候
        if (!IsGetJoker || !isAutoOpenCard)
        {
            // Normal path: each returned card is revealed now, and a returned joker card sets
            // IsGetJoker and unlocks the next-stage button. When IsGetJoker and isAutoOpenCard are
            // both set, the message is stored instead and replayed card by card after the joker
            // animation.
            for (int i = 0; i < msg.checkpointBoxBean.Count; i++)
            {
                SetCardOpen(msg.checkpointBoxBean[i]);
                if (msg.checkpointBoxBean[i].status == (int)EnumEliteCopyCardType.JokerBox)
                {
                    IsGetJoker = true;
                    SetNextCopyBtnShow(true);
                }
            }
        }
        else
        {
            JokerOpenMessage = msg;
        }
        //----更新数据
        List<int> SpecIdList = new List<int>(Singleton<EliteCopyManager>.Instance.EliteCopyInfoData.specialId);
        // Copies the stored id lists as they were before SetEliteSpecialEvent records the reply.
        // Any new reply ids are then appended, and because specialId and boxId are parallel lists,
        // the same index is taken from both.
        List<int> boxIdList = new List<int>(Singleton<EliteCopyManager>.Instance.EliteCopyInfoData.boxId);
        Singleton<EliteCopyManager>.Instance.SetEliteSpecialEvent(msg.specialId, msg.boxId);//- 记录特殊事件的id - 记录这张牌的冒险事件
        // Example: stored boxId [3, 7] and a reply with boxId [7, 9] and specialId [a, b] give
        // boxId [3, 7, 9], and only b is appended to the special ids.
        for (int i = 0; i < msg.boxId.Count; i++)
        {
            if (!boxIdList.Contains(msg.boxId[i]))
            {
                SpecIdList.Add(msg.specialId[i]);
                boxIdList.Add(msg.boxId[i]);
            }
        }

        // Refreshes every card in the merged list from the manager's bean, so cards with earlier
        // events and newly recorded ones both show current data. Ids that are not in the grid map
        // or have no bean are skipped.
        for (int i = 0; i < boxIdList.Count; i++)
        {
            if (cardObjDic.ContainsKey(boxIdList[i]))
            {
                CheckpointBoxBean boxBean = Singleton<EliteCopyManager>.Instance.GetCheckPointBoxBean(boxIdList[i]);
                if (boxBean != null)
                {
                    cardObjDic[boxIdList[i]].SetInfo(boxBean);
                }
            }
        }
        // Tili and key fragments are written to the manager before SetUIContent reads them.
        Singleton<EliteCopyManager>.Instance.SetTili(msg.tili);
        Singleton<EliteCopyManager>.Instance.SetkeyFragment(msg.keyFragmentNum);
        SetUIContent();
        //弹出奖励
        if (msg.count > 0)
        {
            keysList.Clear();
            // Integer division by lokiTrickKey turns the reward count into whole keys. For
            // example, a count of 12 with lokiTrickKey 5 gives 2 keys, and the remainder does not
            // appear in this popup.
            MakeItemBagInfo((int)EnumItemType.Material, KeysItemId, msg.count / constantTemplateVODataCenter.GetTemplateVO(1).lokiTrickKey, keysList);
            UIPanelManagerGlobal.instance.OpenPanel("Global/CommonRewardPanel", keysList, EnumRewardType.OneByOne);
        }
    }
    /// <summary>
    /// 在客户端模拟弹出翻牌结果和逻辑
    /// </summary>
    /// <param name="bean"> 0 空  1宝箱   2 事件  3 妖兽  4 boss 5小丑牌│6增加体力牌│7减少体力牌  </param>
    private void SetCardOpen(CheckpointBoxBean bean)
    {
        //1.更新数据
        Singleton<EliteCopyManager>.Instance.UpdateInfo(bean);
        //2.客户端模拟翻牌
        if (!cardObjDic.ContainsKey(bean.boxId))
        {
            // The manager is updated even when no card exists for the id. Only the view update and
            // the progress count are skipped.
            return;
        }
        // Tells the card whether the joker has been found in auto mode, the same condition that
        // selects the quick OneByOneDoTween path below.
        cardObjDic[bean.boxId].SetInfo(bean, getJoker: (IsGetJoker && isAutoOpenCard));
        if (IsGetJoker && isAutoOpenCard)
        {
            cardObjDic[bean.boxId].OneByOneDoTween();
        }
        else
        {
            // ClickMask blocks further clicks during the flip. OnOpenCardTweenFinish clears it,
            // either directly when no first-time tip is due or through the callback handed to the
            // tip panel that CheckCardTip opened.
            ClickMask.SetActive(true);
            cardObjDic[bean.boxId].OneOpenDoTween(null, 1.0f, 0f, () =>{if (!CheckCardTip(bean)) OnOpenCardTweenFinish(bean);});
        }
        

        // Each revealed card lowers the face-down count, so for example 14/20 becomes 13/20.
        if (bean.status != (int)EnumEliteCopyCardType.Unopened)
        {
            progress--;
        }
        //显示翻牌进度
        progressText.text = string.Format("{0}/{1}", progress, allBeans);
    }
    /// <summary>
    ///全部牌翻开
    /// </summary>
    /// <param name="checkpointBoxBean"></param>
    /// <returns></returns>
    private IEnumerator OneByOneShowCard(List<CheckpointBoxBean> checkpointBoxBean)
    {
        // Runs only when the joker has been found or auto mode is off. It reveals the stored cards
        // 0.3 seconds apart under the click mask, so 4 cards open at 0, 0.3, 0.6 and 0.9 seconds.
        // There is no wait after the last card, and that step also clears JokerOpenMessage and the
        // mask.
        if (!IsGetJoker && isAutoOpenCard)
        {
            yield break;
        }
        ClickMask.SetActive(true);
        for (int i = 0; i < checkpointBoxBean.Count; i++)
        {
            SetCardOpen(checkpointBoxBean[i]);
            if (i + 1 >= checkpointBoxBean.Count)
            {
                JokerOpenMessage = null;
                ClickMask.SetActive(false);
                yield break;
            }
            yield return new WaitForSeconds(0.3f);
        }
        // This line is reached only with an empty list, so the mask is still released.
        ClickMask.SetActive(false);
    }

    //检查卡牌类型，有没有表示
    private bool CheckCardTip(CheckpointBoxBean bean)
    {
        // Maps each card status to a one-time tip key. If that tip has not been shown yet, it
        // opens the tip panel with a clone of the card's GameObject, the bean and
        // OnOpenCardTweenFinish as the follow-up. It then marks the key as shown and returns true,
        // so the caller skips its own follow-up.
        string TipState = string.Empty;
        switch (bean.status)
        {
            case (int)EnumEliteCopyCardType.Box:
                TipState = "EliteCopy_FirstTipCardType_Box";
                break;
            case (int)EnumEliteCopyCardType.HappinessBox:
                TipState = "EliteCopy_FirstCardType_HappinessBox";
                break;
            case (int)EnumEliteCopyCardType.LoseBox:
                TipState = "EliteCopy_FirstCardType_LoseBox";
                break;
            case (int)EnumEliteCopyCardType.SpecialEvent:
                TipState = "EliteCopy_FirstCardType_SpecialEvent";
                break;
            case (int)EnumEliteCopyCardType.EliteMonster:
                TipState = "EliteCopy_FirstCardType_EliteMonster";
                break;
            case (int)EnumEliteCopyCardType.Boss:
                TipState = "EliteCopy_FirstCardType_Boss";
                break;
            case (int)EnumEliteCopyCardType.NullBox:
                TipState = "EliteCopy_FirstCardType_NullBox";
                break;
            case (int)EnumEliteCopyCardType.JokerBox:
                TipState = "EliteCopy_FirstCardType_JokerBox";
                break;
        }
        if (Singleton<EliteCopyManager>.Instance.GetEliteCopyTipState(TipState) != 1)
        {
            // The card lookup needs no check because SetCardOpen, the only caller, returns early
            // for ids missing from the map.
            UIPanelManagerLocal.instance.OpenPanel("City/EliteCopyPanel_tips", Instantiate(cardObjDic[bean.boxId].gameObject), bean,
                    new System.Action<CheckpointBoxBean>(OnOpenCardTweenFinish));
            Singleton<EliteCopyManager>.Instance.SetEliteCopyTipState(TipState ,1);
            return true;
        }
        return false;
    }
    /// <summary>
    /// 开死亡牌后的动画播放完 开始一个个开牌
    /// </summary>
    /// <param name="bean"></param>
    private void OnOpenCardTweenFinish(CheckpointBoxBean bean)
    {
        // Finishes a flip: it releases the click mask, starts the one-by-one reveal after a joker
        // in auto mode, plays tili effects, runs the card's PlayNewOpen and opens the preview for
        // boss or elite monster cards. The preview uses curryClickCard, not bean.
        ClickMask.SetActive(false);
        if (bean.status == (int)EnumEliteCopyCardType.JokerBox && isAutoOpenCard)
        {
            // OnReceiveEliteOpen must already have stored JokerOpenMessage by this point.
            StartCoroutine(OneByOneShowCard(JokerOpenMessage.checkpointBoxBean));
        }
        else if (bean.status == (int)EnumEliteCopyCardType.HappinessBox ||
            bean.status == (int)EnumEliteCopyCardType.LoseBox)
        {
            RefreshTiliShowWithEffect();
        }
        if (cardObjDic.ContainsKey(bean.boxId))
        {
            cardObjDic[bean.boxId].PlayNewOpen();
        }
        // Called for every card. If the call above started a tili effect that is still running,
        // this call returns at once.
        RefreshTiliShowWithEffect();

        if (bean.status == (int)EnumEliteCopyCardType.EliteMonster ||
            bean.status == (int)EnumEliteCopyCardType.Boss)
        {
            ShowBossInfo();
        }
    }

    #region 翻牌生成的boss显示

    /// <summary>
    /// boss展示的BG
    /// </summary>
    public GameObject bossShowBg;
    /// <summary>
    ///boss显示信息的object 
    /// </summary>
    public GameObject bossShowObj;
    /// <summary>
    /// boss名字 或怪兽名字
    /// </summary>
    public UILabel bossShowTitleText;
    /// <summary>
    /// 推荐战力
    /// </summary>
    public UILabel tuiJianZhanLiText;
    /// <summary>
    /// 体力掉落的模板
    /// </summary>
    public GameObject tileAwardTemp;
    /// <summary>
    ///预设用的 UITable和UIGrid一样
    /// </summary>
    public UITable bossShowAwardTable;
    /// <summary>
    /// 翻开动画完成后 boss卡牌出现的位置
    /// </summary>
    public Transform bossShowCardPos;
    /// <summary>
    /// Holds the current preview clone so the next ShowBossInfo can destroy it.
    /// </summary>
    private GameObject bossShowCardCopy;


    /// <summary>
    ///获核显示相关信息 
    /// </summary>
    public void ShowBossInfo()
    {
        // Needs a clicked card with data. The preview panel is shown before any template lookup,
        // so a missing battle template leaves it open with only the clone and the title filled in.
        if (curryClickCard == null || curryClickCard.cardData == null)
        {
            return;
        }
        bossShowObj.SetActive(true);
        // Each call replaces the previous copy under bossShowCardPos with a new one.
        if (bossShowCardCopy != null)
        {
            Destroy(bossShowCardCopy);
        }
        GameObject copy = Instantiate(curryClickCard.gameObject);
        bossShowCardCopy = copy;
        copy.transform.parent = bossShowCardPos;
        copy.transform.localPosition = Vector3.zero;
        copy.transform.localScale = Vector3.one;
        copy.GetComponent<EliteCopyCardsCtrl>().ResetObj(true);
        
        //显示名称
        ChallengeCarInfoTemplateVO cardInfoTemp =
            ChallengeCarInfoTemplateVODataCenter.GetTemplateVO(curryClickCard.cardData.status);
        // The name template is looked up by card status, not by checkpoint or monster id.
        if (cardInfoTemp != null)
        {
            bossShowTitleText.text = StormLocalization.Get(cardInfoTemp.NameId);
        }
        ChallengeBattleTemplateVO battleTemp =
            ChallengeBattleTemplateVODataCenter.GetTemplateVO(
                Singleton<EliteCopyManager>.Instance.EliteCopyInfoData.checkpointId);
        if (battleTemp == null)
        {
            return;
        }
        // ZhanLi is the first value of the win-change list and appears as the '+N' tili reward.
        // spoilsId stays 0 for other statuses or when the drop list runs out.
        int ZhanLi = 0;//怪物的zhanli
        List<RewardData> spoilsRewardData =null;
        int spoilsId = 0;//根据击杀boss数 获取掉落奖励
        if (curryClickCard.cardData.status == (int)EnumEliteCopyCardType.Boss)
        {
            tuiJianZhanLiText.text = battleTemp.BOSSPower.ToString();
            List<int> mWinChange = MUtils.SplitToIntList(battleTemp.BossWinChange);
            if (mWinChange != null && mWinChange.Count > 0)
            {
                ZhanLi = mWinChange[0];
            }

            // Drops are picked by how many of this kind have been killed. With a drop list of
            // [101, 102, 103] and 1 boss killed, spoilsId is 102. With 3 or more kills, a popup
            // reports the overflow and spoilsId stays 0.
            int killBossNum = Singleton<EliteCopyManager>.Instance.GetKilldMonsterCount(EnumEliteCopyCardType.Boss);//杀死Boss的数量
            List<int> DropMonsters = MUtils.SplitToIntList(battleTemp.BOSSDrop);
            if (killBossNum >= DropMonsters.Count)
            {
                UIPopTipsManager.PopText("EliteCopyPanel:killed boss count out of dropInfos");
            }
            else
            {
                spoilsId = DropMonsters[killBossNum];
            }
        }
        else if (curryClickCard.cardData.status == (int)EnumEliteCopyCardType.EliteMonster)
        {
            // Elite monsters use MonsterWinChang and MonsterDrop the same way, indexed by the
            // elite monster kill count.
            List<int> mWinChange = MUtils.SplitToIntList(battleTemp.MonsterWinChang);
            if (mWinChange != null && mWinChange.Count > 0)
            {
                ZhanLi = mWinChange[0];
            }
            tuiJianZhanLiText.text = battleTemp.MonsterPower.ToString();
            List<int> DropMonsters = MUtils.SplitToIntList(battleTemp.MonsterDrop);

            int killMonsterNum = Singleton<EliteCopyManager>.Instance.GetKilldMonsterCount(EnumEliteCopyCardType.EliteMonster);//杀死小怪的数量
            if (killMonsterNum >= DropMonsters.Count)
            {
                UIPopTipsManager.PopText("EliteCopyPanel:killed monster count out of dropInfos");
            }
            else
            {
                spoilsId = DropMonsters[killMonsterNum];
            }
        }
        // Each of the ten item slots is added in slot order when its ID or Type is positive, so
        // the award icons follow slot order.
        ChallengeSpoilsTemplateVO spoilsTemp = ChallengeSpoilsTemplateVODataCenter.GetTemplateVO(spoilsId);
        if (spoilsTemp != null)
        {
            spoilsRewardData = new List<RewardData>();
            if (spoilsTemp.item1ID > 0 || spoilsTemp.item1Type > 0)
            {
                MakeItemBagInfo(spoilsTemp.item1Type, spoilsTemp.item1ID, spoilsTemp.item1Count, spoilsRewardData);
            }
            if (spoilsTemp.item2ID > 0 || spoilsTemp.item2Type > 0)
            {
                MakeItemBagInfo(spoilsTemp.item2Type, spoilsTemp.item2ID, spoilsTemp.item2Count, spoilsRewardData);
            }
            if (spoilsTemp.item3ID > 0 || spoilsTemp.item3Type > 0)
            {
                MakeItemBagInfo(spoilsTemp.item3Type, spoilsTemp.item3ID, spoilsTemp.item3Count, spoilsRewardData);
            }
            if (spoilsTemp.item4ID > 0 || spoilsTemp.item4Type > 0)
            {
                MakeItemBagInfo(spoilsTemp.item4Type, spoilsTemp.item4ID, spoilsTemp.item4Count, spoilsRewardData);
            }
            if (spoilsTemp.item5ID > 0 || spoilsTemp.item5Type > 0)
            {
                MakeItemBagInfo(spoilsTemp.item5Type, spoilsTemp.item5ID, spoilsTemp.item5Count, spoilsRewardData);
            }
            if (spoilsTemp.item6ID > 0 || spoilsTemp.item6Type > 0)
            {
                MakeItemBagInfo(spoilsTemp.item6Type, spoilsTemp.item6ID, spoilsTemp.item6Count, spoilsRewardData);
            }
            if (spoilsTemp.item7ID > 0 || spoilsTemp.item7Type > 0)
            {
                MakeItemBagInfo(spoilsTemp.item7Type, spoilsTemp.item7ID, spoilsTemp.item7Count, spoilsRewardData);
            }
            if (spoilsTemp.item8ID > 0 || spoilsTemp.item8Type > 0)
            {
                MakeItemBagInfo(spoilsTemp.item8Type, spoilsTemp.item8ID, spoilsTemp.item8Count, spoilsRewardData);
            }
            if (spoilsTemp.item9ID > 0 || spoilsTemp.item9Type > 0)
            {
                MakeItemBagInfo(spoilsTemp.item9Type, spoilsTemp.item9ID, spoilsTemp.item9Count, spoilsRewardData);
            }
            if (spoilsTemp.item10ID > 0 || spoilsTemp.item10Type > 0)
            {
                MakeItemBagInfo(spoilsTemp.item10Type, spoilsTemp.item10ID, spoilsTemp.item10Count, spoilsRewardData);
            }
        }
        else
        {
            // A spoilsId of 0 also reaches this popup unless a template exists for id 0.
            UIPopTipsManager.PopText("EliteCopyPanel:null of ChallengeSpoilsTemplateVO id:" + spoilsId);
        }

        // Every award entry is hidden first, so entries from an earlier preview do not stay on
        // screen. Only the tili entry and the current rewards are turned back on.
        DisableBossShowAward();
        if (ZhanLi > 0)
        {
            tileAwardTemp.SetActive(true);
            tileAwardTemp.transform.Find("num").GetComponent<UILabel>().text = "+" + ZhanLi;
        }
        if (spoilsRewardData != null && spoilsRewardData.Count > 0)
        {
            SetBossShowAward(spoilsRewardData);
        }
        // Lays the table out again after entries were shown or hidden.
        bossShowAwardTable.repositionNow = true;
        bossShowAwardTable.Reposition();
    }
    /// <summary>
    /// 点击挑战
    /// </summary>
    public void OnClickBossInfoSure()
    {
        // Hides the preview and opens the formation panel. The battle starts from the panel's
        // callback, which reads curryClickCard only when it runs.
        OnClickBossInfoBg(null);
        UIPanelManagerGlobal.instance.OpenPanel("City/CommonFormationPanel", "EliteCopyFormation", new System.Action(() =>
        {
            SendInto(curryClickCard.cardData.boxId);
        }));
    }

    /// <summary>
    /// 点击boss显示信息的background
    /// </summary>
    public void OnClickBossInfoBg(GameObject go)
    {
        bossShowObj.SetActive(false);

    }
    /// <summary>
    /// 创建单个体力 追加
    /// </summary>
    private void MakeItemBagInfo(int rewardKind, int itemId, int itemNum, List<RewardData> AddToList)
    {
        // Appends one reward entry built from kind, id and count. It is used for key rewards as
        // well as boss and monster spoils.
        RewardData itemRewardData = new RewardData();
        itemRewardData.rewardKind = rewardKind;
        itemRewardData.rewardId = itemId;
        itemRewardData.rewardCount = itemNum;
        AddToList.Add(itemRewardData);
    }
    /// <summary>
    /// 隐藏奖励的表现
    /// </summary>
    private void DisableBossShowAward()
    {
        // Deactivates every child of the award table, and ShowBossInfo turns the needed ones back
        // on.
        for (int i = 0; i < bossShowAwardTable.transform.childCount; i++)
        {
            bossShowAwardTable.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    private void SetBossShowAward(List<RewardData> rewardData)
    {
        // Rewards fill table children starting at index 1, so child 0 is not reused here, and
        // rewards beyond the existing children clone tileAwardTemp. For example, 3 rewards with 3
        // children reuse children 1 and 2 and clone one new entry for the third, because 3 < 3
        // fails.
        for (int i = 1; i <= rewardData.Count; i++)
        {
            GameObject tempGo =null;
            if (i < bossShowAwardTable.transform.childCount)
            {
                tempGo = bossShowAwardTable.transform.GetChild(i).gameObject;
            }
            else
            {
                tempGo = Instantiate(tileAwardTemp);
            }
            // Entries are named 1, 2, 3 ... in reward order.
            tempGo.name = i.ToString();
            tempGo.gameObject.SetActive(true);

            CommonItemInfoBundle itembundle = MaterialOriginPanel.GetCommonItemInfo(rewardData[i - 1].rewardKind, rewardData[i - 1].rewardId);
            // A reward whose item info is not found keeps a hidden entry instead of an icon.
            if (itembundle != null)
            {
                tempGo.gameObject.SetActive(true);
                tempGo.transform.parent = bossShowAwardTable.transform;
                tempGo.transform.localScale = Vector3.one;
                tempGo.transform.Find("icon").GetComponent<UIImageCtrl>().SetImage(itembundle.iconID);
                tempGo.transform.Find("num").GetComponent<UILabel>().text = "+" + rewardData[i - 1].rewardCount.ToString();
            }
            else
            {
                tempGo.SetActive(false);
            }
        }
    }

    #endregion

    #region 挑战

    /// <summary>
    /// 发送挑战测试 点击挑战后
    /// </summary>
    /// <param name="boxId"></param>
    private void SendInto(int boxId)
    {
        // Stores the formation and the clicked card's checkpoint, box, monster and status for the
        // battle. It then starts the elite battle scene with the card's monsterId and reports a
        // level begin under its boxId.
        ArenaDataCenter.SetOtherMyFormation(MUtils.MakeXYInfoToArenaEmbattleInfo(Singleton<EliteCopyManager>.Instance.GetEliteCopyFormationHeroData()));
        Singleton<EliteCopyManager>.Instance.SetBattleData(Singleton<EliteCopyManager>.Instance.EliteCopyInfoData.checkpointId,
                curryClickCard.cardData.boxId,
                curryClickCard.cardData.monsterId,
                curryClickCard.cardData.status);
        Main.StartBattleScene(BattleType.ELITE_BATTLE, curryClickCard.cardData.monsterId);
        HeroDataCenter.SetHeroHelpList(null);
        DataEyeUtil.GetInstance().DataEyeLevelBegin(curryClickCard.cardData.boxId.ToString());
    }

    #endregion

    /// <summary>
    /// 开箱子
    /// </summary>
    public void OnClickOpenBox()
    {
        // Asking the server to open the box needs at least one whole key, meaning keyFragmentNum
        // of at least lokiTrickKey. The reply arrives in OnReveiveOpenBox.
        if (Singleton<EliteCopyManager>.Instance.EliteCopyInfoData.keyFragmentNum >= constantTemplateVODataCenter.GetTemplateVO(1).lokiTrickKey)
        {
            ElisitcopyCGMessage.CG_Elisitcopy_openBox();
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("EliteCopy_NotEnoughKeys"));
        }
    }

    /// <summary>
    /// 下面应该是根据具体的数据设置UI显示的数值了
    /// </summary>
    private void SetUIContent()
    {
        // Redraws the top bar from manager data, so it must run after the manager has been
        // updated, as each reply handler here does.
        tiliText.text = "体力: " + Singleton<EliteCopyManager>.Instance.EliteCopyInfoData.tili.ToString();
        //需要显示的钥匙数量是整除获得
        int keysNum = Singleton<EliteCopyManager>.Instance.EliteCopyInfoData.keyFragmentNum / constantTemplateVODataCenter.GetTemplateVO(1).lokiTrickKey;
        // Example: 13 fragments with lokiTrickKey 5 show 2 keys and 3/5 fragments toward the next
        // key.
        int rest = Singleton<EliteCopyManager>.Instance.EliteCopyInfoData.keyFragmentNum % constantTemplateVODataCenter.GetTemplateVO(1).lokiTrickKey;
        keysText.text = keysNum.ToString();
        string restStr = rest + "/" + constantTemplateVODataCenter.GetTemplateVO(1).lokiTrickKey;
        keysGragmentText.text = restStr;
        // The key effect shows whenever at least one whole key exists.
        haveKeyEffect.SetActive(keysNum > 0);
        levelText.text = string.Format(StormLocalization.Get("ArenaLineUp_UnlockLevel"), Singleton<EliteCopyManager>.Instance.EliteCopyInfoData.checkpointId);
    }
    /// <summary>
    /// 收到开箱子消息
    /// </summary>
    /// <param name="param"></param>
    private void OnReveiveOpenBox(params object[] param)
    {
        if (param == null || param.Length <= 0)
        {
            return;
        }
        GC_Elisitcopy_openBox_Msg msg = param[0] as GC_Elisitcopy_openBox_Msg;
        // Opening a box changes only the fragment count, and the new total is stored before the
        // top bar is redrawn.
        Singleton<EliteCopyManager>.Instance.SetkeyFragment(msg.keyFragmentNum);
        SetUIContent();
    }

    #region 体力相关显示
    /// <summary>
    /// 刷新体力 并用特效隔开
    /// </summary>
    private void RefreshTiliShowWithEffect()
    {
        // Compares each pip with the current tili and animates the pips that changed. Pip i stands
        // for tili i + 1, so with tili 3 pips 0 to 2 should be lit and pips 3 and up dark.
        if (tiliEffectIsPlaying)
        {
            return;
        }
        for (int i = tileChiObjs.Count-1; i >= 0; i--)
        {
            bool showAll = Singleton<EliteCopyManager>.Instance.EliteCopyInfoData.tili >= i + 1;
            if (tileChiObjs[i].enabled != showAll)
            {
                
                ParticleSystem effectIt =null;
                if (showAll)
                {
                    effectIt = getTiliEffect;
                }
                else
                {
                    effectIt = lostTiliEffect;
                }
                // The sprite is enabled before the effect, so a lost pip stays visible until
                // WaitEffectFinish hides it.
                tileChiObjs[i].enabled = true;
                effectIt.gameObject.SetActive(false);
                effectIt.transform.position = tileChiObjs[i].transform.position;
                // The effect is first placed on the pip in world space and then shifted by the
                // gain or loss offset in its local space.
                effectIt.transform.localPosition = effectIt.transform.localPosition + (showAll ? getTiLiEffectPos : lostTiliEffectPos);
                effectIt.transform.localScale = Vector3.one;
                tiliEffectIsPlaying = true;
                StartCoroutine(WaitEffectFinish(2f, showAll, tileChiObjs[i].gameObject.GetComponent<UISprite>(), effectIt.gameObject));
            }
        }

    }

    IEnumerator WaitEffectFinish(float waitTime, bool isShow, UISprite sprite ,GameObject effect)
    {
        // A loss hides the pip after 0.1 seconds and ends after waitTime, which is 2 seconds here.
        // A gain shows the pip only after waitTime − 0.1, here 1.9 seconds. Both then resync the
        // pips without effects and clear the busy flag.
        effect.gameObject.SetActive(true);
        if (!isShow)
        {
            yield return new WaitForSeconds(0.1f);
            sprite.enabled = false;
        }
        yield return new WaitForSeconds(waitTime - 0.1f);
        if (isShow)
        {
            sprite.enabled = true;
        }
        else
        {
            sprite.enabled = false;
        }
        effect.SetActive(false);
        RefreshTiliShow();
        tiliEffectIsPlaying = false;
    }
    /// <summary>
    /// 刷新体力
    /// </summary>
    private void RefreshTiliShow()
    {
        // Sets every pip straight from tili with no effect. For example, tili 2 with five pips
        // lights pips 0 and 1 and hides pips 2 to 4.
        for (int i = 0; i < tileChiObjs.Count; i++)
        {
            tileChiObjs[i].gameObject.GetComponent<UISprite>().enabled = true;
            if (Singleton<EliteCopyManager>.Instance.EliteCopyInfoData.tili >= i + 1)
            {
                tileChiObjs[i].enabled = true;
            }
            else
            {
                tileChiObjs[i].enabled = false;
            }
        }
    }

    #endregion
    //设置下一关的按钮状态
    private void SetNextCopyBtnShow(bool isShow)
    {
        if (nextCopyObj == null)
        {
            return;
        }
        // Tints every sprite under the button white when it is unlocked and a dark colour when it
        // is locked.
        Color32 fontColor = isShow?new Color32(255,255,255,255):new Color32(1,0,0,255);
        UISprite[] sprites = nextCopyObj.GetComponentsInChildren<UISprite>();
        for (int i = 0; i < sprites.Length; i++)
        {
            sprites[i].color = fontColor;
        }
        // The button is hidden when no battle template exists for the next checkpoint, whatever
        // isShow is.
        if (ChallengeBattleTemplateVODataCenter.GetTemplateVO(Singleton<EliteCopyManager>.Instance.EliteCopyInfoData.checkpointId + 1) == null)
        {
            nextCopyObj.SetActive(false);
        }
        else
        {
            nextCopyObj.SetActive(true);
            nextCopyText.text = string.Format(StormLocalization.Get("ArenaLineUp_UnlockLevel"), Singleton<EliteCopyManager>.Instance.EliteCopyInfoData.checkpointId + 1);
        }
    }

    /// <summary>
    /// 点击下一关按钮
    /// </summary>
    public void RequestNextCopy()
    {
        // Needs the joker found and a next-stage template. Unfinished battles or uncollected cards
        // each raise a notice with SendElisitcopyNextMsg as its callback. Otherwise the next-stage
        // request goes out straight away.
        if (IsGetJoker)
        {
            if (ChallengeBattleTemplateVODataCenter.GetTemplateVO(Singleton<EliteCopyManager>.Instance.EliteCopyInfoData.checkpointId + 1) != null)
            {
                if (!Singleton<EliteCopyManager>.Instance.IsFinishAllBattle())
                {
                    MUtils.ShowNotice("EliteCopy_BattleNotFinish", SendElisitcopyNextMsg);
                }
                else if (!Singleton<EliteCopyManager>.Instance.CheckGetAllCard())
                {
                    MUtils.ShowNotice("EliteCopyPanel_tips01", SendElisitcopyNextMsg);
                }
                else
                {
                    ElisitcopyCGMessage.CG_Elisitcopy_nextIn();
                }
            }
            else
            {
                UIPopTipsManager.PopText(StormLocalization.Get("EliteCopy_NoneNextData"));
            }
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("EliteCopy_StageUnlocktips"));
        }
    }

    /// <summary>
    /// Notice callback for RequestNextCopy that sends the same next-stage request as the direct
    /// path.
    /// </summary>
    private void SendElisitcopyNextMsg()
    {
        ElisitcopyCGMessage.CG_Elisitcopy_nextIn();
    }

    /// <summary>
    /// 说明
    /// </summary>
    public void OnClickTipBtn()
    {
        // Opens the help without a close callback, so closing it from here does not deal the cards
        // again.
        UIPanelManagerLocal.instance.OpenPanel("City/EliteCopyPanel_help");
    }
    /// <summary>
    /// 排行榜
    /// </summary>
    public void OnClickRankBtn()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/EliteCopyPanel_rank");

    }
}
