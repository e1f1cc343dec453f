/*
 * Picks which sign-in icons and countdown label to show, refreshing each time SignInData arrives
 * between Start and OnDestroy.
 */
using UnityEngine;

public class MainCityUIPanelSigninBtn : MonoBehaviour
{
	public GameObject thirtyDaysIcon;

	public GameObject sevenDayBefore2Icon;

	public GameObject sevenDayAfter2Icon;

	public UILabel countdownLabel;

	private long serverTimeGetTime;

	private long loginOutCountdown;

	private float timer;

	private void Start()
	{
		DynamicDataCenter.RequestData(EmDataType.SignInData, new DynamicDataCenter.DataReceiveDelegate(this.OnSignInDataReceived), true);
	}

	private void OnDestroy()
	{
		DynamicDataCenter.RemoveCallBack(EmDataType.SignInData, new DynamicDataCenter.DataReceiveDelegate(this.OnSignInDataReceived));
	}

	public void OnSignInDataReceived(params object[] args)
	{
		this.SetIcon();
	}

	/// <summary>
	/// The thirty-day icon is always hidden. In seven-day mode, 1 signed-in day shows the before-2
	/// icon and 2 or more show the after-2 icon. The countdown label shows at 6 days or fewer
	/// regardless of mode.
	/// </summary>
	public void SetIcon()
	{
		bool isSevenDaySignIn = SignInLogic.IsSevenDaySignIn();
		int signInDays = SignInLogic.GetSignInDays(1);
		this.thirtyDaysIcon.SetActive(false);
		this.sevenDayBefore2Icon.SetActive(isSevenDaySignIn && signInDays < 2);
		this.sevenDayAfter2Icon.SetActive(isSevenDaySignIn && signInDays >= 2);
		this.countdownLabel.gameObject.SetActive(signInDays <= 6);
	}
}
