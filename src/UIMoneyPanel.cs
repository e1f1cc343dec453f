/*
 * A singleton strip holding four counters that is drawn above whichever panel requests it.
 * ShowMoney decides which counters appear based on a third type and raises the strip's depth above
 * the target panel. HideMoney resets every counter and stops the effects. Most static entry points
 * return early when Awake has not set the instance or OnDestroy has cleared it. The gain effects
 * restart by toggling objects. The Obsolete methods play a particle effect, and when it completes
 * they fly four objects toward the local origin using coroutines.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 界面上所有只需要显示货币的界面统一使用的组件
/// </summary>
public class UIMoneyPanel : MonoBehaviour
{
    /// <summary>
    /// The strip's depth is the target panel's depth plus this value, for example 10 + 8 = 18.
    /// </summary>
    public  const int                DEPTH_BEYOND = 8;
    /// <summary>
    /// 实例
    /// </summary>
    static public UIMoneyPanel       instance;                   //单例模式
    public UIMoneyCtrl silverCtrl;                               //铜钱
    public UIMoneyCtrl diamondCtrl;                              //元宝
    public UIMoneyCtrl thirdCtrl;                                //第三种货币
    public UIMoneyCtrl heroExp;                                  //英雄经验或突破
    public UIParticleEffect yuanBaoEffect;                       //元宝特效
    public UIParticleEffect yinLiangEffect;                      //银两特效//因为铜钱取消掉了功能,所以银两停止用了，但特效还在。
    public GameObject[] yuanbaoMoveGo;                           //元宝飞动的特效
    public GameObject[] yinliangMoveGo;                          //银两飞动特效
    public GameObject diamondGainEffect;                         //元宝增加效果
    public GameObject coinGainEffect;                            //铜钱增加效果

    private UIPanel _panel;
    public UIPanel panel                                         //当前界面panel
    {
        get
        {
            if (_panel == null)
            {
                _panel = GetComponent<UIPanel>();
            }
            return _panel;
        }
    }
    /// <summary>
    /// 界面实例化
    /// </summary>
    void Awake()
    {
        instance = this;
        // The strip starts with every counter hidden until some panel calls ShowMoney.
        HideMoney();
    }

    void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// 打开货币显示
    /// </summary>
    /// <param name="targetPanel"></param>
    /// <param name="thirdType"></param>
    /// <param name="itemId"></param>
    static public void ShowMoney(UIPanelCtrlBase targetPanel, EItemType thirdType = EItemType.None, int itemId = 0)
    {
        if (instance == null)
        {
            return;
        }

		// Exp and advance items take the diamond counter's place, so it is initialized only for
		// other types.
		if(!(thirdType == EItemType.ExpItem || thirdType == EItemType.HeroAdvanceItem))
        instance.diamondCtrl.InitMoney(EItemType.Diamond);
        instance.silverCtrl.InitMoney(EItemType.Silver);

        //如果第三种货币类型为空，则隐藏第三种货币，否则初始化第三种货币
        if (thirdType == EItemType.None || thirdType == EItemType.Strength)
        {
            instance.thirdCtrl.Reset();
            instance.heroExp.Reset();
        }
		else if(thirdType == EItemType.ExpItem || thirdType == EItemType.HeroAdvanceItem)
		{
			instance.diamondCtrl.Reset();
			instance.thirdCtrl.Reset();
			instance.heroExp.InitMoney(thirdType);
		}
        else
        {
            // In this branch heroExp is left in whatever state it was.
            instance.thirdCtrl.InitMoney(thirdType, itemId);
        }

        //设置界面的层级
        instance.panel.depth = targetPanel.panel.depth + DEPTH_BEYOND;
    }


    /// <summary>
    /// 关闭货币显示
    /// </summary>
    static public void HideMoney()
    {
        if (instance == null)
        {
            return;
        }

        instance.silverCtrl.Reset();
        instance.diamondCtrl.Reset();
        instance.thirdCtrl.Reset();
        instance.heroExp.Reset();

        HideAllEffect();
    }

    /// <summary>
    /// 播放元宝特效
    /// </summary>
    [Obsolete]
    static public void PlayYuanBaoEffect()
    {
        if (instance == null)
        {
            return;
        }

        // Nothing plays while the hero compose panel is active.
        var heroCompose = UIPanelManagerLocal.instance.TryGetPanel("City/HeroComposeUIPanel");
        if(heroCompose!=null && heroCompose.isUIActive){
            return;
        }


        // The completion callback starts the flying copies once the particle effect finishes.
        instance.yuanBaoEffect.Play(1,instance.PlayYuanBaoMoveEffect);
        instance.yuanBaoEffect.SetLayerWidget(instance.diamondCtrl.moneyIcon);
    }

    /// <summary>
    /// 播放银两特效
    /// </summary>
    [Obsolete]
    static public void PlayYinLiangEffect()
    {
        if (instance == null)
        {
            return;
        }
		var heroCompose = UIPanelManagerLocal.instance.TryGetPanel("City/HeroComposeUIPanel");
		if(heroCompose!=null && heroCompose.isUIActive){
			return;
		}
        instance.yinLiangEffect.Play(1,instance.PlayYinLiangMoveEffect);
        instance.yinLiangEffect.SetLayerWidget(instance.silverCtrl.moneyIcon);
    }

    /// <summary>
    /// 播放元宝移动特效
    /// </summary>
    [Obsolete]
    private void PlayYuanBaoMoveEffect()
    {
        if (instance == null && instance.yuanbaoMoveGo == null)
        {
            return;
        }
        //播放元宝飞粒子效果
        for (int i = 0; i < 4; i++)
        {
            instance.yuanbaoMoveGo[i].SetActive(true);
            instance.StartCoroutine(instance.MoveYuanBao(instance.yuanbaoMoveGo[i].transform, i, -300, 42));
        }
    }

    /// <summary>
    /// 播放银两移动特效
    /// </summary>
    [Obsolete]
    private void PlayYinLiangMoveEffect()
    {
        if (instance == null && instance.yuanbaoMoveGo == null)
        {
            return;
        }

        for (int i = 0; i < 4; i++)
        {
            instance.yinliangMoveGo[i].SetActive(true);
            instance.StartCoroutine(instance.MoveYuanBao(instance.yinliangMoveGo[i].transform, i, -450, -150));
        }
    }

    [Obsolete]
    IEnumerator MoveYuanBao(Transform tran, int index, int start, int end)
    {
        // The step is chosen so that 20 steps bring the object to the local origin. Starting from
        // (-300, -565) the step is (15, 28.25).
        float dx = -tran.transform.localPosition.x / 20;
        float dy = -tran.transform.localPosition.y / 20;

        for (int i = 0; i < 20; ++i)
        {
            // Each index waits a different time per step, so the four objects arrive staggered:
            // about 20 × 0.01 = 0.2 s for index 0 against 0.3 s for index 1. Each wait still lasts
            // at least one frame.
            if (index == 0)
            {
                yield return new WaitForSeconds(0.01f);
            }
            else if (index == 1)
            {
                yield return new WaitForSeconds(0.015f);
            }
            else if (index == 2)
            {
                yield return new WaitForSeconds(0.0125f);
            }
            else if (index == 3)
            {
                yield return new WaitForSeconds(0.0115f);
            }
            tran.transform.localPosition = new Vector3(tran.transform.localPosition.x + dx, tran.transform.localPosition.y + dy, 0);
            // The diamond particle effect is stopped at the sixth step.
            if (i == 5)
            {
                yuanBaoEffect.Stop();
            }
        }
        yield return new WaitForSeconds(0.15f);

        tran.gameObject.SetActive(false);
        // Random.Range with int arguments excludes the upper bound, so the object is parked at an
        // x in [start, end) at y -565, ready for the next flight.
        int xx = UnityEngine.Random.Range(start, end);
        tran.transform.localPosition = new Vector3(xx, -565, 0);
        StopCoroutine(MoveYuanBao(tran, index, start, end));
    }

    /// <summary>
    /// 获取钻石的特效
    /// </summary>
    public static void PlayDiamondEffect()
    {

        if (instance == null)
        {
            return;
        }

        // Turning the object off and on again makes its enable-driven effect restart even when it
        // is already active.
        instance.diamondGainEffect.SetActive(false);
        instance.diamondGainEffect.SetActive(true);
    }

    /// <summary>
    /// 获取铜钱的特效
    /// </summary>
    public static void PlayCoinEffect()
    {
        if (instance == null)
        {
            return;
        }

        instance.coinGainEffect.SetActive(false);
        instance.coinGainEffect.SetActive(true);
    }


    /// <summary>
    /// 隐藏所有特效
    /// 在关闭的时候使用
    /// </summary>
    public static void HideAllEffect()
    {
        if (instance != null)
        {
            instance.yuanBaoEffect.Stop();
            instance.yinLiangEffect.Stop();
        }
        // The move objects are hidden only when both arrays exist, four from each.
        if (instance.yuanbaoMoveGo != null && instance.yinliangMoveGo != null)
        {
            for (int i = 0; i < 4; i++)
            {
                instance.yinliangMoveGo[i].SetActive(false);
                instance.yuanbaoMoveGo[i].SetActive(false);
            }
        }
        
    }
}
