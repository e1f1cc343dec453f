/*
 * Drives the single-entry detail panel: the favor display, gift use, interaction rounds, and
 * switching to neighbouring unlocked entries. _OnOpen resolves the constant template, loads obj[0]
 * through SetData, binds the buttons, and subscribes three DynamicDataCenter callbacks, which
 * _OnClose removes. Pressing interact hides the UI and opens one of two mini-game panels at
 * random. UIHaremSleepActivityPanel later calls DoSomethingAfterInteract, which sends the
 * interaction message, and the reply lands in Harem_Interact. Gift replies land in Harem_Reward,
 * and both paths animate favor through FavorNumAnimationPlay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIHaremSinglePanel : UIPanelCtrlBase
{
    public enum ComeBackDataType
    {
        None,
        Interact,
        Reward,
    }


    public UIEventListener interactBtn;
    public UIEventListener rewardBtn;
    public UISlider slider;
    public UILabel attributeAdd;
    public UILabel rateNum; 
    public SingleHaremData currentData;

    HaremConstantTemplateVO constantHarem;
    public HaremSkillsContainer tabPanel;
    public UILabel interactLeftTime;
    public UILabel rewardLeftTime;
    public UIAnimManager waveInfoAM;

    public UILabel waveLabel;

    bool isHaveReward = false;

    public GameObject nottipsPanel;
    public GameObject nottipsContent;
    public UIToggle tishiToggle;
    public UIEventListener CloseTipsBtn;

    public GameObject ShaiziContainer;
    public Animation ShaiziAnimation;

    /// <summary>
    /// The per-role key is built when the component is constructed, so RoleDataCenter must already
    /// hold role info at that point. The key stores the day the reminder was switched off.
    /// </summary>
    private string playerpreKey = "HaremKey" + RoleDataCenter.roleInfoData.roleInfoBean.roleKey;

    public GameObject butterflyObj;

    public MoveToTargetAnimation rewardAni;

    // 使用道具的actor.
    public UIImageCtrl imgctr;

    public UIParticleEffect successAni;

    static ModelAnimation[] animationArrayCheer = new ModelAnimation[2] {
        new ModelAnimation (AniType.ChuSheng01, 0, true),
        new ModelAnimation (AniType.DaiJi01, 4, false) };

    public GameObject successInteractAni;

    public GameObject centerContainer;
    public Transform leftContainer;
    public Transform rightContainer;
    public Transform bomContainer;

    public UIAnimManager wholeUIAni;

    public HaremInteractDialog dialogCtr;

    public GameObject MaskObj;

    public GameObject nextBtn;
    public GameObject prevBtn;
    /// <summary>
    /// Position in UIHaremPanel's list; it stays -1 until SetData runs.
    /// </summary>
    private int curHaremIndex = -1;

    private static UIHaremSinglePanel _instance;

    public UIHaremSinglePanel()
    {
    }

    public static UIHaremSinglePanel GetInstance()
    {
        return _instance;
    }

    private void Awake()
    {
        _instance = this;
    }

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        if (constantHarem == null)
        {
            // Only the first constant row is used; it supplies the gift id, the interaction limit
            // and the favor gained per interaction.
            constantHarem = HaremConstantTemplateVODataCenter.instance.array[0];
        }

        ItemTemplateVO giftItem = ItemTemplateVODataCenter.GetTemplateVO(constantHarem.giftId);
        imgctr.SetImage(giftItem.piture);

        // SetData logs and returns on null, but the buttons and data callbacks below are still
        // registered.
        SetData(obj[0] as SingleHaremData);
        RegistEvent();
        DynamicDataCenter.RequestData(EmDataType.Harem_Interact, Harem_Interact);
        DynamicDataCenter.RequestData(EmDataType.Harem_Award, Harem_Reward);
        DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, itemDataUpdate);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        // 释放模型
        DisplayModelManager.Release();

        DynamicDataCenter.RemoveCallBack(EmDataType.Harem_Interact, Harem_Interact);
        DynamicDataCenter.RemoveCallBack(EmDataType.Harem_Award, Harem_Reward);
        DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, itemDataUpdate);
        isHaveReward = false;
    }

    private void SetData(SingleHaremData data)
    {
        if (data == null)
        {
            Debug.LogError("SingleHaremData is null");
            return;
        }
        // The index is resolved before currentData is replaced, so the next and previous buttons
        // match the new entry.
        curHaremIndex = UIHaremPanel.GetHaremIndex(data);
        ShowNextPrevBtn();

        // Initeview closes overlays and clears isHaveReward, so a pending gift lock does not carry
        // over to the entry being shown.
        Initeview();
        currentData = data;
        SetViewInfo(currentData.fitNum);
        HeroTemplateVO tempVO = HeroTemplateVODataCenter.GetTemplateVO(currentData.haremdata.heroID);

        // 显示妹子的模型.
        DisplayModelManager.ShowModel(tempVO.model, true, EmModelDisplayType.haremDisplayInfo);
        DisplayModelManager.instance.showModelCtrl.AddButterflyInMode(butterflyObj);

        tabPanel.SetOwnAttributesList(data); 

        ShowWaveInfo(StormLocalization.Get(currentData.haremdata.palaceName));

        ModeAndAudioPlay();
    }

    private void ShowNextPrevBtn()
    {
        // Each button is shown only when its neighbouring index is unlocked; range checks are left
        // to UIHaremPanel.IsHaremUnlocked.
        nextBtn.SetActive(UIHaremPanel.IsHaremUnlocked(curHaremIndex + 1));
        prevBtn.SetActive(UIHaremPanel.IsHaremUnlocked(curHaremIndex - 1));
    }

    private void itemDataUpdate(params object[] paras)
    {
        setLeftRewardTimes();
    }

    private void CloseTipsHander(GameObject go)
    {
        // Dismissing the reminder shrinks it and then starts the mini-game anyway, so closing it
        // does not cancel this press.
        UIAnimCenter.StartAnim(GetInstanceID(), nottipsContent.transform,
            Vector3.one, Vector3.zero, CurveMethod.Scale_Jump, 0.2f, () =>
        {
            nottipsPanel.SetActive(false);

            StartToShaizi();
        });
    }

    public void CloseNotTipsPanel()
    {
        nottipsPanel.SetActive(false);
    }


    private void OnDisable()
    {
        // Stops every tween this panel started under its instance id, including the reminder scale
        // and the flying effect.
        UIAnimCenter.StopAnim(GetInstanceID());
    }

    private void Initeview()
    {
        successAni.Stop(false);
        dialogCtr.ClosePanel(null);

        nottipsPanel.SetActive(false);

        rewardAni.gameObject.SetActive(false);

        MaskObj.gameObject.SetActive(false);
        tishiToggle.value = false;
        isHaveReward = false;

        successInteractAni.gameObject.SetActive(false);
    }

    // 这个函数注册一些回调。
    private void RegistEvent()
    {
        // 交互
        interactBtn.onClick = InteractHander;
        // 领取奖励
        rewardBtn.onClick = RewardHander;
        EventDelegate.Add(tishiToggle.onChange, () =>
        {
            if (tishiToggle.value)
            {
                // Turning the toggle on stores today's date as yyyy-MM-dd. InteractHander compares
                // that date with today, so the opt-out lapses at the next local day.
                PlayerPrefs.DeleteKey(playerpreKey);
                PlayerPrefs.SetString(playerpreKey, System.DateTime.Now.ToString("yyyy-MM-dd"));
            }
            else
            {
                PlayerPrefs.DeleteKey(playerpreKey);
            }
        });
        CloseTipsBtn.onClick = CloseTipsHander;
    }

    // 进入这个面板时，撒个娇，并且播放摇屁股的声音.
    private void ModeAndAudioPlay()
    {
        DisplayModelManager.instance.showModelCtrl.SetAnimaArray(animationArrayCheer);
        // 播放欢呼.
        AudioMgr.PlaySound(18);
    }


    private void HideWholeUI()
    {
        // Moves the side and bottom containers off screen. ShowWholeUI re-enables the center
        // directly and plays wholeUIAni for the rest.
        leftContainer.localPosition = new Vector3(-200, 0, 0);
        rightContainer.localPosition = new Vector3(400, 0, 0);
        bomContainer.localPosition = new Vector3(0, -200);
        centerContainer.gameObject.SetActive(false);
    }

    private void ShowWholeUI()
    {
        wholeUIAni.Play();
        centerContainer.gameObject.SetActive(true);
    }

    private void ShowWaveInfo(string text)
    {
        waveLabel.text = text;
        if (waveInfoAM != null)
        {
            waveInfoAM.Play();
        }
    }



    private void SetViewInfo(int favor)
    {
        SetViewInfoByFavor(favor);

        setLeftRewardTimes();

        SetLeftInteractTimes();
    }

    // 领取奖励后的回调.
    private void Harem_Reward(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            return;
        }

        setLeftRewardTimes();
        // paras[0] must be a GC_Harem_Award_Msg; its favor is the new total, which the coroutine
        // reads from curFavor.
        GC_Harem_Award_Msg playMsg = (GC_Harem_Award_Msg)paras[0];
        curFavor = playMsg.harems.favor;
        // Started by name so the coroutine can stop itself by name.
        StartCoroutine("AnimationToShowReward");
    }


    // 领取礼物后，显示属性增加过程.
    IEnumerator AnimationToShowReward()
    {
        MaskObj.gameObject.SetActive(true);
        rewardAni.gameObject.SetActive(true);
        rewardAni.Play(null);
        yield return new WaitForSeconds(0.8f);
        successAni.Stop(false);
        successAni.Play();
        yield return new WaitForSeconds(0.5f);
        MaskObj.gameObject.SetActive(false);
        StopCoroutine("AnimationToShowReward");
        ModeAndAudioPlay();
        if (currentData.fitNum < currentData.haremdata.upperLimit)
        {
            // The gain is the server total minus the local value. For example, fitNum 180 and
            // favor 380 give 200, animated from 180 and then committed to fitNum.
            int increaseValue = curFavor - currentData.fitNum;
            UIPopTipsManager.PopText(string.Format(StormLocalization.Get("HaremGetRewardFitNumTips"), increaseValue), true);
            StartCoroutine(FavorNumAnimationPlay(currentData.fitNum, increaseValue));
            currentData.fitNum = currentData.fitNum + increaseValue;
            tabPanel.RefreshOwnAttributesList(currentData);
        }
    }

    // 设置领取礼物的次数.
    void setLeftRewardTimes()
    {
        ItemTemplateVO itemTemplate = ItemTemplateVODataCenter.GetTemplateVO(constantHarem.giftId);
        CommonItemInfoBundle giftInfo = MaterialOriginPanel.GetCommonItemInfo(itemTemplate.type, itemTemplate.itmeID); 
        // The count badge is hidden when no gifts are owned.
        rewardLeftTime.gameObject.SetActive(giftInfo.ownCount > 0);
        if (giftInfo.ownCount > 0)
        {
            rewardLeftTime.text = giftInfo.ownCount.ToString();
        }
    }

    // 交互回调.
    private void Harem_Interact(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            return;
        }
        // The local counter advances only while under the limit. Favor grows by likingDegree only
        // below upperLimit, and only the displayed value is clamped to upperLimit.
        if (currentData.interactTime < constantHarem.interactionTimes)
        {
            currentData.interactTime = currentData.interactTime + 1;
            interactLeftTime.text = (constantHarem.interactionTimes - currentData.interactTime).ToString();
            if (currentData.fitNum < currentData.haremdata.upperLimit)
            {

                StartCoroutine(FavorNumAnimationPlay(currentData.fitNum, constantHarem.likingDegree));
                currentData.fitNum = currentData.fitNum + constantHarem.likingDegree;
                tabPanel.RefreshOwnAttributesList(currentData);
            }
        }
        // The dialog reopens on every reply; only this path plays the flying effect.
        DealAfterInteract(true);
        SetLeftInteractTimes();
    }

    public void DoSomethingAfterInteract()
    {
        ShowWholeUI();
        if (currentData.interactTime < constantHarem.interactionTimes)
        {
            HaremCGMessage.CG_Harem_Interact(currentData.haremdata.heroID, true);
        }
        else
        {
            // At the limit no message is sent, and the dialog returns without the flying effect.
            GetInstance().DealAfterInteract(false);
        }
    }


    public void DealAfterInteract(bool isshowAni)
    {
        dialogCtr.ShowPanel(() =>
        {
            DisplayModelManager.instance.showModelCtrl.SetAnimaArray(animationArrayCheer);
            if (isshowAni)
            {
                FlyInteractAnimation();
            }
        });
    }



    void FlyInteractAnimation()
    {
        MaskObj.gameObject.SetActive(true);
        successInteractAni.SetActive(true);
        Vector3 start = Vector3.zero;
        // The effect flies from the center to the favor label over 0.8 s while MaskObj is shown.
        // OnAnimFinished puts it back at the origin for the next use.
        Vector3 end = rateNum.transform.localPosition;

        UIAnimCenter.StartAnim(GetInstanceID(),
            successInteractAni.transform, 
            start, end, 
            CurveMethod.Pos_EaseOut, 
            0.8f, OnAnimFinished);
    }

    void OnAnimFinished()
    {
        MaskObj.gameObject.SetActive(false);
        successInteractAni.gameObject.SetActive(false);
        successInteractAni.transform.localPosition = Vector3.zero;
    }

    void SetLeftInteractTimes()
    {
        int lefttime = constantHarem.interactionTimes - currentData.interactTime;
        interactLeftTime.gameObject.SetActive(lefttime > 0);
        if (lefttime > 0)
        {
            interactLeftTime.text = lefttime.ToString();
        }
    }

    // 播放增加属性值的进度动画，期间屏蔽领取按钮.
    IEnumerator FavorNumAnimationPlay(int tempfavor, int favorNum)
    {
        // Advances one point per FixedUpdate, so a gain of 200 takes 200 physics steps, or 4 s at
        // the default 0.02 s step. A gain of 0 skips the loop and leaves isHaveReward unchanged.
        int times = 0;
        while (times < favorNum)
        {
            yield return new WaitForFixedUpdate();
            times = times + 1;
            tempfavor = tempfavor + 1;
            if (tempfavor > currentData.haremdata.upperLimit)
            {
                tempfavor = currentData.haremdata.upperLimit;
            }
            SetViewInfoByFavor(tempfavor);
            if (times == favorNum)
            {
                isHaveReward = false;
            }
        }
    }

    void SetViewInfoByFavor(int favor)
    {
        // Integer division: favor 250 with upperLimit 1000 gives 2, a label of "20%" and a slider
        // of 200/1000 = 0.2; favor 199 gives "10%" and 0.1.
        int fitNum = (favor / 100);
        attributeAdd.text = string.Format("{0}%", fitNum * 10);
        // [00ff00]…[-] is NGUI colour markup around the current favor.
        rateNum.text = string.Format("[00ff00]{0}[-]/{1}", favor, currentData.haremdata.upperLimit);
        slider.value = fitNum * 100.0f / currentData.haremdata.upperLimit;
    }

    // 领取奖励的处理.
    void RewardHander(GameObject go) //奖励
    {
        // isHaveReward is set only when a single gift is sent. It is cleared by the last step of
        // FavorNumAnimationPlay or by Initeview.
        if (isHaveReward)
        {
            return;
        }
        ItemTemplateVO itemTemplate = ItemTemplateVODataCenter.GetTemplateVO(constantHarem.giftId);
        CommonItemInfoBundle giftInfo = MaterialOriginPanel.GetCommonItemInfo(itemTemplate.type, itemTemplate.itmeID);
        // With no gifts the quick-buy panel opens; with exactly one, it is sent at once; with
        // more, the batch-use panel opens.
        if (giftInfo.ownCount < 1)
        {
            UIPanelManagerLocal.instance.OpenPanel("Harem/HaremQuickBuyPanel", itemTemplate.itmeID, currentData.haremdata);
        }
        else
        {
            if (giftInfo.ownCount == 1)
            {
                HaremCGMessage.CG_Harem_Award(currentData.haremdata.heroID, 1);
                isHaveReward = true;
            }
            else
            {
                ItemDataInfo giftItem = BagDataCenter.GetItemByID(itemTemplate.itmeID);
                UIPanelManagerLocal.instance.OpenPanel("Harem/HaremBatchUsePanel", giftItem, currentData.haremdata);
            }
        }
    }

    int curFavor;
    void InteractHander(GameObject go) //交互
    {
        if (currentData.interactTime >= constantHarem.interactionTimes)
        {
            // A key that was never set reads as an empty string, which never equals today, so the
            // reminder shows.
            string dateTime = PlayerPrefs.GetString(playerpreKey);
            string DT = System.DateTime.Now.ToString("yyyy-MM-dd");
            if (dateTime.Equals(DT))
            {
                StartToShaizi();
            }
            else
            {
                nottipsPanel.SetActive(true);
                UIAnimCenter.StartAnim(GetInstanceID(), nottipsContent.transform,
                    Vector3.zero, Vector3.one, CurveMethod.Scale_Jump, 0.2f, () =>
                    {
                    });
            }
        }
        else
        {
            StartToShaizi();
        }
    }

    void StartToShaizi()
    {
        HideWholeUI();
        ShaiziContainer.SetActive(true);
        // Random.Range with int bounds excludes the maximum, so temp is 0 or 1. It picks the clip
        // now and, after 2.2 s, the sleep panel (0) or the touch game (1).
        int temp = Random.Range(0, 2);
        List<string> nameList;
        nameList = new List<string>
        {
            "ShiQin01",
            "TiaoDou01",
        }; 
        ShaiziAnimation.PlayQueued(nameList[temp]);
        //播放2.2秒后启动出现小游戏
        StartCoroutine(LaterShowCellGame(temp));
    }

    IEnumerator LaterShowCellGame(int index)
    {
        yield return new WaitForSeconds(2.2f);
        if (index == 0)
        {
            UIPanelManagerLocal.instance.OpenPanel("Harem/HaremSleepActivityPanel", currentData);
        }
        else
        {
            UIPanelManagerLocal.instance.OpenPanel("Harem/UIHaremGameTouchPanel");
        }
        ShaiziContainer.SetActive(false);
    }

    public void OnNextBtnClicked()
    {
        // Switching entries reuses SetData, which reloads the model, the data and both buttons for
        // the new index.
        if (UIHaremPanel.IsHaremUnlocked(curHaremIndex + 1))
        {
            curHaremIndex++;
            SetData(UIHaremPanel.GetHaremDataByIndex(curHaremIndex));
        }
    }

    public void OnPrevBtnClicked()
    {
        if (UIHaremPanel.IsHaremUnlocked(curHaremIndex - 1))
        {
            curHaremIndex--;
            SetData(UIHaremPanel.GetHaremDataByIndex(curHaremIndex));
        }
    }
}
