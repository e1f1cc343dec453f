/*
 * Main recruit screen that hosts three UIRecruitItemCtrl entries, a score bar and a set of runes.
 * Opening sends the open and show-recruit messages, lights four random runes and subscribes to
 * player info, bag, recruit-show and special-hero data. Each of these callbacks refreshes entries
 * through SetData, and closing removes the same four callbacks. Entries call PlayRecruitEffect
 * when a result arrives, which shows chufaEffect and inputReject until _OnResume hides them again.
 * topEffect is hidden on open, pause and resume, and only the open animation's finish callback
 * shows it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIRecruitPanel : UIPanelCtrlBase
        
{
    //伏特加进度条
    public UISlider pubScore;
    public UILabel lblScore;
    public GameObject reach;
    public GameObject unReach;

    //免费寻将
    public UIRecruitItemCtrl juniorRecruit;
    //高级寻将
    public UIRecruitItemCtrl seniorRecruit;
    //神品寻将
    public UIRecruitItemCtrl topRecruit;
    //神品寻将引导循环
    public GameObject topEffect;

    //输入屏蔽
    public GameObject inputMask;
    public GameObject inputReject;

    public float effectPlayTime = 2.0f;

    public UIRecruitRune[] runes;
    public ParticleLayerControl runeSelectEffect;//用于显示选择哪个表情的特效


    public GameObject chufaEffect;//开始寻将的特效（动画事件切换）
    GC_Hero_Recruit_Msg recruitResult;//寻将结果

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen();
        SystemCGMessage.CG_OpenPanle(1, false);
        recruitResult = null;
        topEffect.SetActive(false);
        RandomLightRunes();
        RecruitCGMessage.CG_Show_Recruit(true);

        // Each RequestData here is paired with a RemoveCallBack in _OnClose. A new subscription
        // needs both.
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, UpdateMoney, true);
        DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, UpdateItem, true);
        DynamicDataCenter.RequestData(EmDataType.RECRUIT_SHOW, RecruitShow, true);
        DynamicDataCenter.RequestData(EmDataType.RECRUIT_SPECIALLY_HERO, RecruitSpeciallyHero, true);

        if (animMgr != null)
        {
            animMgr.Play();
            animMgr.playOverCallBack = delegate
            {
                topEffect.SetActive(true);
            };
        }
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, UpdateMoney);
        DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, UpdateItem);
        DynamicDataCenter.RemoveCallBack(EmDataType.RECRUIT_SHOW, RecruitShow);
        DynamicDataCenter.RemoveCallBack(EmDataType.RECRUIT_SPECIALLY_HERO, RecruitSpeciallyHero);
        DisplayModelManager.Release();
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.ClosePanelViaClickScreenBlank, 0);
    }

    protected override void _OnResume()
    {
        // Hides the effects and inputReject that PlayRecruitEffect left on.
        topEffect.SetActive(false);
        chufaEffect.SetActive(false);
        inputReject.SetActive(false);
        DisplayModelManager.ShowModel(0, false, EmModelDisplayType.HeroRecruitPanel, null, false, 0, true);
    }

    protected override void _OnPause()
    {
        DisplayModelManager.Release();
        topEffect.SetActive(false);
    }

    public void UpdateMoney(params object[] paras)
    {
        // Player info refreshes the score bar and the senior and top entries. The junior entry
        // refreshes only on bag and recruit-show data.
        UpdateScore();
        seniorRecruit.SetData();
        topRecruit.SetData();
    }

    public void UpdateItem(params object[] paras)
    {
        seniorRecruit.SetData();
        juniorRecruit.SetData();
        topRecruit.SetData();
    }

    public void UpdateScore()
    {
        // The target is itmeNum of template 11 and the current value is pubscore. The bar is
        // clamped, so 150 of 100 fills it while the label reads 150/100.
        int needScore = PubFreeTemplateVODataCenter.GetTemplateVO(11, true).itmeNum;
        int curScore = RoleDataCenter.roleInfoData.roleResBean.pubscore;

        pubScore.value = Mathf.Clamp((float)curScore / needScore, 0f, 1f);
        lblScore.text = curScore + "/" + needScore;

        // reach and unReach are always set to opposite states.
        if (curScore >= needScore)
        {
            reach.SetActive(true);
            unReach.SetActive(false);
        }
        else
        {
            unReach.SetActive(true);
            reach.SetActive(false);
        }
    }

    public void RecruitShow(params object[] paras)
    {
        // Empty payloads are ignored.
        if (paras == null || paras.Length == 0)
        {
            return;
        }

        seniorRecruit.SetData();
        juniorRecruit.SetData();
        topRecruit.SetData();
    }

    public void RecruitHero(params object[] paras)
    {
    }

    public void RecruitSpeciallyHero(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            return;
        }
    }

    /// <summary>
    /// Called by an entry's RecruitHero. effect may be null, but chufaEffect and inputReject are
    /// always shown.
    /// </summary>
    public void PlayRecruitEffect(GameObject effect)
    {
        if (effect != null)
        {
            effect.SetActive(true);
        }

        chufaEffect.SetActive(true);
        inputReject.SetActive(true);
    }

    public void OnRechargeClick()
    {
        if (!RoleDataCenter.IsFunctionOpenedAndShowTips(EmFunctionID.Recharge, false))
        {
            return;
        }

        UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel");
    }

    public void OnReachBtnClick()
    {
    }

    public void OnEmHelpBtnClicked()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("Help_RecruitPanel"));
    }

    public void OnPreviewBtnClick()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/RecruitPreviewUIpanel", 0);
    }

    public void RandomLightRunes()
    {
        // Every rune is deselected before new ones are picked.
        foreach (UIRecruitRune rune in runes)
        {
            rune.BeSelected(false);
        }

        // Picks four distinct indexes from 0 to 11 at random, and removing each pick prevents
        // repeats. runes therefore needs at least 12 entries.
        List<int> indexes = new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };
        System.Random random = new System.Random();

        for (int i = 0; i < 4; i++)
        {
            int pick = random.Next(0, indexes.Count);
            UIRecruitRune rune = runes[indexes[pick]];
            indexes.RemoveAt(pick);
            // Selection goes through each rune's own OnClick.
            rune.OnClick();
        }
    }

    public void LightRunes()
    {
        foreach (UIRecruitRune rune in runes)
        {
            // All runes are turned off first. LightRune then turns them on one by one, 0.1 s
            // apart, in array order.
            rune.LightRune(false, 0f);
        }

        StartCoroutine(LightRune());
    }

    IEnumerator LightRune()
    {
        foreach (UIRecruitRune rune in runes)
        {
            rune.LightRune(true, 1f);
            yield return new WaitForSeconds(0.1f);
        }
    }

    public void OnClickRune(GameObject obj)
    {
        if (obj != null && runeSelectEffect != null)
        {
            UIRecruitRune rune = obj.GetComponent<UIRecruitRune>();
            if (rune == null)
            {
                return;
            }

            // Only a selected rune moves the effect.
            if (!rune.selected)
            {
                return;
            }

            // The effect is disabled, rotated and re-enabled so it restarts at the new rune. Each
            // index step is 30 degrees with a −90 offset, so index 0 gives −90 and index 3 gives
            // 0.
            runeSelectEffect.gameObject.SetActive(false);
            runeSelectEffect.transform.localRotation = Quaternion.Euler(0f, 0f, rune.runeIndex * 30 - 90);
            runeSelectEffect.dependRenderObj = rune.select.GetComponent<UIWidget>();
            runeSelectEffect.gameObject.SetActive(true);
        }
    }
}
