/*
 * Hides its own GameObject each time player info data arrives. It subscribes in Start and
 * unsubscribes in OnDestroy.
 */
using UnityEngine;

public class MainCityUIPanelClubWarBtn : MonoBehaviour
{
	private void Start()
	{
		DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, new DynamicDataCenter.DataReceiveDelegate(this.OnClubWarDataReceived), true);
	}

	private void OnDestroy()
	{
		DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, new DynamicDataCenter.DataReceiveDelegate(this.OnClubWarDataReceived));
	}

	private void OnClubWarDataReceived(params object[] args)
	{
		this.SetBtn();
	}

	/// <summary>
	/// Deactivates the button whatever data arrived.
	/// </summary>
	public void SetBtn()
	{
		base.gameObject.SetActive(false);
	}
}
