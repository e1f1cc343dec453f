/*
 * Runs the hero gift purchase event panel. On open it requests event data and registers RefreshUI
 * for gift info and RefreshBuyUI for award info; RefreshUI updates the buy buttons, progress
 * slider, progress boxes, large-box effect, countdown and box bindings. Buying starts a charge for
 * the template picked by a const status id and blocks the button for one second. When award data
 * arrives and isAlreadyBuy is false, a roulette animation lands on the awarded box, opens the
 * reward panel and requests fresh data. The large gift is claimed after four purchases, otherwise
 * its contents are shown.
 */
using System.Collections;
using System.Collections.Generic;
using FengBao.View;
using UnityEngine;

public class HeroGiftUIPanel : UIPanelCtrlBase
{
    public UICountDownTimer heroGiftcountDownTimer;
    public GameObject btnBuyNormal;
    public GameObject btnBuyGray;
    public UISlider uislider;
    public List<HeroGiftBoxCtrl> heroGiftBoxCtrlList;
    public List<HeroGiftBoxCtrl> boxList;
    /// <summary>
    /// Reassigned on each buy click from the const heroSendGiftStatusId.
    /// </summary>
    private ChargeTemplateVO chargeVO;
    public UIParticleEffect largeExffectBox;
    public GameObject btnBuy;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        ActivityCGMessage.CG_Show_Hero_Gift_Data(true);
        DynamicDataCenter.RequestData(EmDataType.HeroGiftInfo, RefreshUI, true);
        DynamicDataCenter.RequestData(EmDataType.HeroGiftAwardInfo, RefreshBuyUI, true);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.HeroGiftInfo, RefreshUI);
        DynamicDataCenter.RemoveCallBack(EmDataType.HeroGiftAwardInfo, RefreshBuyUI);
        largeExffectBox.Stop(false);
    }

    public void HerfoGiftBagBuy()
    {
        // The lockout starts before the template lookup, so the button is blocked for a second
        // even when no charge template is found.
        StartCoroutine(BuyCountDown());
        chargeVO = ChargeDataCenter.GetChargeTemplateVOByStatus(StaticDataCenter.GetConstVO().heroSendGiftStatusId);
        if (chargeVO == null)
            return;
        ChargeDataCenter.ChooseWayToCharge(chargeVO);  
    }

    public IEnumerator BuyCountDown()
    {
        // Disabling the collider stops further clicks from reaching the button during the wait.
        btnBuy.GetComponent<BoxCollider>().enabled = false;
        yield return new WaitForSeconds(1.0f);
        btnBuy.GetComponent<BoxCollider>().enabled = true;
    }

    public void RefreshUI(params object[] paras)
    {
        RefreshBuyState();
        RefreshGiftState();
        RefreshCountDownTime();
        RefreshGiftBagData();
    }

    public void RefreshBuyUI(params object[] paras)
    {
        if (HeroGiftDataCenter.isAlreadyBuy)
            return;
        OpenHeroGift();
    }

    public void RefreshBuyState()
    {
        btnBuyNormal.SetActive(!HeroGiftDataCenter.isAlreadyBuy);
        btnBuyGray.SetActive(HeroGiftDataCenter.isAlreadyBuy);
    }

    public void RefreshGiftState()
    {
        int index = 0;
        // The slider shows max(buyNUm - 1, 0) / 3: buyNUm 0 or 1 gives 0, 2 gives about 0.33, and
        // 4 gives 1.
        if (HeroGiftDataCenter.heroGift.buyNUm - 1 <= 0)//进度条状态计算
        {
            index = 0;
        }
        else
        {
            index = HeroGiftDataCenter.heroGift.buyNUm - 1;
        }
        uislider.value = (float)(index)/3;
        RrefreshBoxProgress();//大宝箱箱状态
        // This is the same test GetLargeGift uses to send the claim, so the effect plays only
        // while the large gift can be claimed.
        if (HeroGiftDataCenter.heroGift.buyNUm == 4 && HeroGiftDataCenter.heroGift.boxStatus == 0)
        {
            largeExffectBox.Play();
        }
        else
        {
            largeExffectBox.Stop(false);
        }
    }

    public void RefreshCountDownTime()
    {
        heroGiftcountDownTimer.StartCountDown(HeroGiftDataCenter.heroGift.lastTime, gameObject, string.Empty);
    }

    public void RefreshGiftBagData()
    {
        // The loop runs to the control count and indexes heroGiftBoxList with the same i, so the
        // data list needs at least as many entries as there are controls.
        for(int i  =0; i < heroGiftBoxCtrlList.Count; i ++)
        {
            heroGiftBoxCtrlList[i].SetInfo(HeroGiftDataCenter.heroGiftBoxList[i]);
        }
    }

    /// <summary>
    /// With 5 controls, cycles 2 and remainPosition 3, boxes flash one by one every 0.3 s until i =
    /// 3 + 1 * 5 = 8. Then box 8 % 5 = 3 gets SetSelect(true) and the loop breaks. The reward panel
    /// opens right away, while that box's own lid coroutine is still running.
    /// </summary>
    public IEnumerator RandomHeroGiftBoxAnim(int cycles, int remainPosition)//remainPosition范围0--4
    {
        for (int i = 0; i < cycles * heroGiftBoxCtrlList.Count; i++)
        {
            StartCoroutine(heroGiftBoxCtrlList[i % heroGiftBoxCtrlList.Count].SetSelect());
            yield return new WaitForSeconds(0.3f);
            if (i == remainPosition + (cycles - 1) * heroGiftBoxCtrlList.Count)
            {
                StartCoroutine(heroGiftBoxCtrlList[i % heroGiftBoxCtrlList.Count].SetSelect(true));
                break;
            }
        }
        UIPanelManagerLocal.instance.TryGetPanel("City/OrnamentPickPanel");
        UIPanelManagerLocal.instance.OpenPanel("Global/CommonRewardPanel", HeroGiftDataCenter.heroAward.rewardList);

        // Asks for the event data again after the reward, which brings a HeroGiftInfo update and
        // redraws the panel through RefreshUI.
        ActivityCGMessage.CG_Show_Hero_Gift_Data(true);
    }

    public void OpenHeroGift()
    {
        // Stays -1 when no box matches the awarded id, and the range test also skips a match at
        // index 5 or above; in both cases no animation or reward panel follows.
        int position = -1;
        for (int i = 0; i < HeroGiftDataCenter.heroGiftBoxList.Count; i++)
        {
            if(HeroGiftDataCenter.heroGiftBoxList[i].heroGiftBean.id == HeroGiftDataCenter.heroAward.id)
            {
                position = i;
                break;
            }
        }
        if(position >=0 && position <= 4)
        {
            StartCoroutine(RandomHeroGiftBoxAnim(2, position));
        }
    }

    public void OnHeroGiftHelpClick()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("HeroGift_Help_Info"));
    }

    public void GetLargeGift()
    {
        if(HeroGiftDataCenter.heroGift.buyNUm == 4 && HeroGiftDataCenter.heroGift.boxStatus == 0)
        {
            ActivityCGMessage.CG_Get_Hero_Gift_Award(true);
        }
        else
        {
            // The sixth entry of heroGiftBoxList serves as the large box's data, so the list needs
            // at least six entries.
            if (HeroGiftDataCenter.heroGiftBoxList[5] == null)
                return;
            var panle = UIPanelManagerGlobal.instance.OpenPanel("City/HeroGiftAwardUIpanel") as HeroGiftAwardPanel;
            panle.SetInfo(HeroGiftDataCenter.heroGiftBoxList[5]);
        }
    }

    public void RrefreshBoxProgress()
    {
        for(int i = 0; i < boxList.Count; i++)
        {
            // For buyNUm 2: boxes 0 and 1 count as bought, box 2 is waiting, and boxes from 3 up
            // are marked not bought.
            if(HeroGiftDataCenter.heroGift.buyNUm >= i + 1)
            {
                boxList[i].SetBoxStatus(HeroGiftBOXStatus.AlREADYBUY);
            }
            else if(HeroGiftDataCenter.heroGift.buyNUm == i)
            {
                boxList[i].SetBoxStatus(HeroGiftBOXStatus.WAITBUY);
            }
            else
            {
                boxList[i].SetBoxStatus(HeroGiftBOXStatus.NOBUY);
            }
        }
    }
}
