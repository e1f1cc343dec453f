/*
 * Hint panel for lucky and wish values. Each value above zero shows a tip with a countdown
 * formatted through ShowTreasureTimeLabel or ShowPetTimeLabel. Passing any argument switches to
 * exit mode: the exit group shows, and the quit button stays disabled for three TimerSchedule
 * ticks under ScheduleKey. Without arguments the confirm group shows. Closing disables both
 * countdowns and removes the pending tick.
 */
using UnityEngine;
using System;
/// <summary>
/// 幸运值界面的行为
/// </summary>
public class UILuckyValueHintPanel : UIPanelCtrlBase
{
    /// <summary>
    /// 退出倒计时的计时任务键
    /// </summary>
    private const string ScheduleKey = "UIHintGameExitScheduleKey";

    /// <summary>
    /// 未开启时的倒计时提示面板
    /// </summary>
    public GameObject treasureTip;

    /// <summary>
    /// 倒计时
    /// </summary>
    public UICountDownTimer treasureCountDown;

    /// <summary>
    /// 未开启时的倒计时提示面板
    /// </summary>
    public GameObject petTip;

    /// <summary>
    /// 倒计时
    /// </summary>
    public UICountDownTimer petCountDown;

    /// <summary>
    /// 表格UI, 用于包含所有的详细信息
    /// </summary>
    public UIGrid itemGrid;

    /// <summary>
    /// 退出按钮
    /// </summary>
    public UIButton3 exitBtn;

    /// <summary>
    /// 退出游戏点击提示
    /// </summary>
    public UILabel ExitLabel;

    /// <summary>
    /// 退出游戏未点击提示
    /// </summary>
    public UILabel ExitGrayLabel;

    /// <summary>
    /// 取消标签
    /// </summary>
    public UILabel CancelLabel;

    /// <summary>
    /// 游戏信息
    /// </summary>
    public UILabel NoticeLabel;

    /// <summary>
    /// 退出信息所在组
    /// </summary>
    public GameObject exitbtnGroup;

    /// <summary>
    /// 确认信息所在组
    /// </summary>
    public GameObject confirmBtnGroup;

    /// <summary>
    /// 退出游戏计时(秒)
    /// </summary>
    private int exitTime = 0;


    #region UILuckyValueHintPanel Override

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        // 满了则隐藏寻宝计时提醒
        if (TreasureDataCenter.curLuckyValue > 0)
        {
            treasureTip.SetActive(true);
            // The remaining time is the last luck time plus the countdown constant minus server
            // time. For example, 1000 + 3600 - 2000 = 2600.
            long huntTime = TreasureDataCenter.GetTreasureServerData().luckLastTime + StaticDataCenter.GetConstVO().treasureHuntCountdown -
                SystemDataCenter.GetServerTime();
            treasureCountDown.enabled = true;
            treasureCountDown.StartCountDown(huntTime, gameObject, string.Empty, UICountDownTimer.TimerType.SystemTime);
            // After this call the timer's label text comes from ShowTreasureTimeLabel instead of
            // its default format.
            treasureCountDown.SetShowTimeFunc(ShowTreasureTimeLabel);
        }
        else
        {
            treasureTip.SetActive(false);
        }

        // 满了则隐藏培养计时提醒
        if (PetDataCenter.openWishValue > 0)
        {
            petTip.SetActive(true);
            PetTemplateVO pet = PetDataCenter.GetPetTempVO(PetDataCenter.curPetID, PetDataCenter.curUnrealID);
            // Pet time follows the same sum, using the current pet template's cleaningTime.
            long cultureTime = PetDataCenter.lastTime + pet.cleaningTime - SystemDataCenter.GetServerTime();
            petCountDown.enabled = true;
            petCountDown.StartCountDown(cultureTime, gameObject, string.Empty, UICountDownTimer.TimerType.SystemTime);
            petCountDown.SetShowTimeFunc(ShowPetTimeLabel);
        }
        else
        {
            petTip.SetActive(false);
        }
        // Only the argument count matters here; the arguments' values are not read.
        if (obj.Length > 0)
        {
            // When both tips are hidden the notice moves to y 35; otherwise it sits at y 168.
            if (PetDataCenter.openWishValue == 0 && TreasureDataCenter.curLuckyValue == 0)
            {
                NoticeLabel.transform.localPosition = new Vector3(0, 35, 0);
            }
            else
            {
                NoticeLabel.transform.localPosition = new Vector3(0, 168, 0);
            }
            exitbtnGroup.SetActive(true);
            confirmBtnGroup.SetActive(false);

            CancelLabel.text = StormLocalization.GetGULK("Id_General_Cancel");
            NoticeLabel.text = StormLocalization.GetGULK("Exit_lable");
            ExitLabel.text = StormLocalization.GetGULK("Exit_lable_Exit");

            DisableExit();
        }
        else
        {
            exitbtnGroup.SetActive(false);
            confirmBtnGroup.SetActive(true);
            NoticeLabel.text = StormLocalization.Get("LuckyValue_Hint_Info");
        }
        
        // 调整位置信息
        itemGrid.Reposition();
    }

    public void ShowTreasureTimeLabel(long time, UILabel timeLabel)
    {
        timeLabel.text = string.Format(StormLocalization.Get("Treasure_AfterEmpty"), MUtils.GetHourMinuteSecondString(time));
    }

    public void ShowPetTimeLabel(long time, UILabel timeLabel)
    {
        timeLabel.text = string.Format(StormLocalization.Get("Pet_AfterEmpty"), MUtils.GetHourMinuteSecondString(time));
    }

    protected override void _OnClose()
    {
        base._OnClose();

        // 关闭面板倒计时
        treasureCountDown.enabled = false;

        petCountDown.enabled = false;
        // Removing the key stops a pending exit tick from running after the panel has closed.
        TimerSchedule.GetInstance().RemoveSchedule(ScheduleKey);
    }

    #endregion

    #region UILuckyValueHintPanel Action

    /// <summary>
    /// 启用退出游戏按钮
    /// </summary>
    private void EnableExit()
    {
        ExitLabel.gameObject.SetActive(true);
        exitBtn.isEnabled = true;
        ExitGrayLabel.gameObject.SetActive(false);
    }

    /// <summary>
    /// 禁用退出游戏按钮
    /// </summary>
    private void DisableExit()
    {
        // The label shows 3, and each CountDown tick shows 2, 1 and then 0, after which EnableExit
        // runs.
        exitTime = 3;
        ExitGrayLabel.text = string.Format(StormLocalization.GetGULK("Exit_lable_UnExit"), exitTime);
        exitBtn.isEnabled = false;
        ExitLabel.gameObject.SetActive(false);
        ExitGrayLabel.gameObject.SetActive(true);

        TimerSchedule.GetInstance().AddSchedule(ScheduleKey, CountDown, 1000);
    }

    /// <summary>
    /// 幸运值界面退出游戏倒计时
    /// </summary>
    private void CountDown()
    {
        exitTime--;
        ExitGrayLabel.text = string.Format(StormLocalization.GetGULK("Exit_lable_UnExit"), exitTime);
        if (exitTime > 0)
        {
            // Each tick schedules the next under the same key until exitTime reaches 0.
            TimerSchedule.GetInstance().AddSchedule(ScheduleKey, CountDown, 1000);
        }
        else
        {
            EnableExit();
        }
    }

    #endregion

    #region UILuckyValueHintPanel Button

    public void OnButtonExit()
    {
        // This guards against a call while the countdown is still running. exitTime starts at 0,
        // so without DisableExit the quit goes through.
        if (exitTime > 0)
        {
            return;
        }
        // 退出游戏
        Application.Quit();
    }

    public void OnClick()
    {
        CloseClick();
    }

    /// <summary>
    /// 跳转培养界面
    /// </summary>
    public void OnClickGoToPet()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/PetPanel");
        CloseClick();
    }

    public void OnClickGoToTreasure()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/TreasureUIPanel");
        CloseClick();
    }

    #endregion
}
