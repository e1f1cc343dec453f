/*
 * Shows one reward icon, fed either by a lottery reward, which fills the icon at once, or by a
 * RewardData, which can be revealed after a delay. For RewardData the object is hidden first,
 * Begin fills the icon and the optional burst effect, and then ShowIcon activates the object.
 * Invoke timers chain these steps. Clicks go to registered callbacks or fall back to item tips.
 * Presses and drags are forwarded to an outer scroll view.
 */
using UnityEngine;

public class AwardCtrl : MonoBehaviour 
{
	public delegate void ClickFunc(RewardData data);
	public GameObject iconGroup;

	public MoveToTargetAnimation anima;
	public UIImageCtrl moveImg;//进房间中间过度推荐的图标
	public UIParticleEffect ImportantEffect;
	public UIParticleEffect BlashEffect;
	
    UIIconCtrl iconCtrl;
    /// <summary>
    /// Looks up the UIIconCtrl on the same object on first use and caches it in iconCtrl.
    /// </summary>
    public UIIconCtrl IconCtrl
    {
        get
        {
            if (iconCtrl == null)
            {
                iconCtrl = gameObject.GetComponent<UIIconCtrl>();
            }
            return iconCtrl;
        }
    }
    RewardData rewardData;
    LotteryRewardInfo lotteryRewardData;
    bool isShowItemName;
    bool showImportant;
    float delayShowIconTime;

    CommonDefine.voidfunc onClickFunc;

    AwardCtrl.ClickFunc dataClickFunc; //保留一个带参数的回调接口

    public UIScrollView topScrollView;

    int heroTypeValue;

    void Awake()
    {
        
    }
    /// <summary>
    /// 抽卡界面用，数量由抽卡服务器给出
    /// </summary>
    /// <param name="reward"></param>
    public void SetRewardData(LotteryRewardInfo reward, bool isshowitemname = false)
    {
        lotteryRewardData = reward;
        isShowItemName = isshowitemname;
        if (lotteryRewardData != null)
        {
            var info = MaterialOriginPanel.GetCommonItemInfo(lotteryRewardData.itemType, lotteryRewardData.itemId);
            info.ownCount = reward.itemCount;
            IconCtrl.SetInfoWithJudge(info);
            // The getter call in this condition has already cached iconCtrl, which the next line
            // uses directly.
            if (IconCtrl.lblName != null)
                iconCtrl.lblName.gameObject.SetActive(isShowItemName);
            if (moveImg != null)
                moveImg.SetImage(info.iconID);
            if (ImportantEffect != null)
                ImportantEffect.Play();
        }
        else
        {
            gameObject.SetActive(false);
        }


    }
    //宝箱打开用
    public void SetRewardData(RewardData reward, bool isshowitemname = false, bool showimportant = false, float delay = 0)
    {
        // Cancels any pending Begin or ShowIcon from an earlier call, so a reused item does not
        // reveal on the old schedule.
        CancelInvoke();

        rewardData = reward;
        isShowItemName = isshowitemname;
        showImportant = showimportant;
        // Any positive delay gives the same 0.8 second icon delay inside Begin; e.g. delay 2 runs
        // Begin at 2 s and ShowIcon at 2.8 s.
        delayShowIconTime = delay > 0 ? 0.8f : 0;
        // Stays hidden until ShowIcon activates it, or for good when the data is null.
        gameObject.SetActive(false);

        if (delay > 0)
        {
            // Invoke and CancelInvoke find the method by this string name, so renaming Begin
            // breaks the delayed path.
            Invoke("Begin", delay);
        }
        else
        {
            Begin();
        }
    }

    public void Begin()
    {
        if (rewardData != null)
        {
            var info = MaterialOriginPanel.GetCommonItemInfo(rewardData.rewardKind, rewardData.rewardId);
            info.ownCount = rewardData.rewardCount;
            IconCtrl.SetInfoWithJudge(info);
            if (IconCtrl.lblName != null)
            {
                iconCtrl.lblName.gameObject.SetActive(isShowItemName);
            }

            if (moveImg != null)
                moveImg.SetImage(info.iconID);

            if (BlashEffect != null && showImportant)
                BlashEffect.Play();

            if (iconGroup != null)
                iconGroup.SetActive(false);

            if (delayShowIconTime > 0)
                Invoke("ShowIcon", delayShowIconTime);
            else
                ShowIcon();
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void ShowIcon()
    {
        if (ImportantEffect != null && showImportant)
        {
            ImportantEffect.Play();
        }
        gameObject.SetActive(true);
        if (iconGroup != null)
            iconGroup.SetActive(true);
    }

    public void SetOnClickFunc(AwardCtrl.ClickFunc func)
    {
        dataClickFunc = func;
    }

    public void SetOnClickFunc(CommonDefine.voidfunc func)
    {
        onClickFunc = func;
    }

    public void OnClick()
    {
        // With no callback set, shows item tips for each reward source that is non-null.
        if (onClickFunc == null && dataClickFunc == null)
        {
            if (rewardData != null)
                MUtils.ShowItemPoptips(rewardData.rewardKind, rewardData.rewardId, transform);
            if (lotteryRewardData != null)
                MUtils.ShowItemPoptips(lotteryRewardData.itemType, lotteryRewardData.itemId, transform);
        }
        else
        {
            if (onClickFunc != null)
            {
                onClickFunc();
            }
            if (dataClickFunc != null)
            {
                // The data callback fires only for RewardData; a lottery reward never reaches it.
                if (rewardData != null)
                    dataClickFunc(rewardData);
            }
        }
    }

    public void PlayItemIntoBagAnimation()
    {
        // Without a preset target, the item flies toward the bag button of the main city panel.
        if (anima.target == null)
        {
            anima.target = MainCityUIPanel.instance.btnBag.transform;
        }
        if (anima.target != null && anima.moveObject != null && moveImg != null)
            anima.Play();
    }

    public void PlayImportantEffect()
    {
        if (rewardData == null)
            return;
        ImportantEffect.Play();
    }

    private void OnPress(bool pressed)
    {
        if (topScrollView == null)
        {
            // Skips the nearest enclosing scroll view and caches the next one above it, so presses
            // drive the outer scroll view.
            var scrollView = NGUITools.FindInParents<UIScrollView>(transform);
            if (scrollView != null)
            {
                topScrollView = NGUITools.FindInParents<UIScrollView>(scrollView.transform.parent);
            }
        }
        if (topScrollView && enabled && NGUITools.GetActive(gameObject))
        {
            topScrollView.Press(pressed);
        }
    }

    private void OnDrag(Vector2 delta)
    {
        // Drags are forwarded only while this behaviour is enabled and its object is active.
        if (topScrollView && NGUITools.GetActive(this))
        {
            topScrollView.Drag();
        }
    }
}
