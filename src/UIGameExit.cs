using UnityEngine;


/// <summary>
/// Class UIGameExit.
/// </summary>
public class UIGameExit : UIPanelCtrlBase
{
	/// <summary>
	/// The exit root
	/// </summary>
	public GameObject exitRoot;
	/// <summary>
	/// The exit BTN
	/// </summary>
	public UIButton3 exitBtn;
	/// <summary>
	/// The exit label
	/// </summary>
	public UILabel ExitLabel;
	/// <summary>
	/// The exit gray label
	/// </summary>
	public UILabel ExitGrayLabel;
	/// <summary>
	/// The cancel label
	/// </summary>
	public UILabel CancelLabel;
	/// <summary>
	/// The notice label
	/// </summary>
	public UILabel NoticeLabel;
    /// <summary>
    /// The closing key
    /// </summary>
    private const string ScheduleKey = "UIGameExitScheduleKey";
    /// <summary>
    /// The exit time
    /// </summary>
    private int exitTime = 0;

	/// <summary>
	/// Called when [open].
	/// </summary>
	/// <param name="obj">The object.</param>
	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);
		CancelLabel.text = StormLocalization.GetGULK("Id_General_Cancel");
		NoticeLabel.text = StormLocalization.GetGULK("Exit_lable");
		ExitLabel.text = StormLocalization.GetGULK("Exit_lable_Exit");
		DisableExit();
	}
	protected override void _OnClose()
	{
		base._OnClose();
        // Drops the pending tick so CountDown does not run after the dialog closes.
        TimerSchedule.GetInstance().RemoveSchedule(ScheduleKey);
	}
	/// <summary>
	/// Enables the exit.
	/// </summary>
	private void EnableExit()
	{
		ExitLabel.gameObject.SetActive(true);
        this.exitBtn.isEnabled = true;
		ExitGrayLabel.gameObject.SetActive(false);
	}
	/// <summary>
	/// Disables the exit.
	/// </summary>
	private void DisableExit()
	{
		// Exit stays disabled for 3 seconds; every open restarts it.
		exitTime = 3;
		ExitGrayLabel.text = string.Format(StormLocalization.GetGULK("Exit_lable_UnExit"), exitTime);
		exitBtn.isEnabled = false;
		ExitLabel.gameObject.SetActive(false);
		ExitGrayLabel.gameObject.SetActive(true);
        // One-shot 1000 ms schedule; CountDown re-arms itself until exitTime reaches 0.
        TimerSchedule.GetInstance().AddSchedule(ScheduleKey, CountDown, 1000, false);        
	}

    private void CountDown()
    {
        --exitTime;

        ExitGrayLabel.text = string.Format(StormLocalization.GetGULK("Exit_lable_UnExit"), exitTime);
        if (exitTime > 0)
        {
            TimerSchedule.GetInstance().AddSchedule(ScheduleKey, CountDown, 1000, false);
        }
        else
        {
            EnableExit();
        }
    }

	/// <summary>
	/// Called when [button exit].
	/// </summary>
	public void OnButtonExit()
	{
		// Guards against a click while the countdown is still running.
		if (exitTime > 0)
		{
			return;
		}

        // Platform exit runs before the application quits.
        PlatformManager.Exit();
		Application.Quit();
	}
}
