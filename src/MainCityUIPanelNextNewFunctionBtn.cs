/*
 * Shows the next function the player will unlock. On each player info update it asks
 * NextNewFunctionPanel for the next entry and shows its picture, unlock level text and effect.
 * When no entry remains, it hides itself.
 */
using UnityEngine;

public class MainCityUIPanelNextNewFunctionBtn : MonoBehaviour
{
	public UIImageCtrl imageCtrl;

	public UILabel functionName;

	public UIParticleEffect effect;

	private void Start()
	{
		DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, new DynamicDataCenter.DataReceiveDelegate(this.OnPlayerInfoReceived), true);
	}

	private void OnDestroy()
	{
		DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, new DynamicDataCenter.DataReceiveDelegate(this.OnPlayerInfoReceived));
	}

	private void OnPlayerInfoReceived(params object[] args)
	{
		this.SetIcon();
	}

	public void SetIcon()
	{
		// A null result hides the button and stops the effect. Otherwise the button is activated,
		// the unlock level fills the localized "playerLvUp" text, and the effect plays.
		NewFunctionTemplateVO nextNewFunciton = NextNewFunctionPanel.GetNextNewFunciton();
		if (nextNewFunciton == null)
		{
			base.gameObject.SetActive(false);
			this.effect.Stop(false);
			return;
		}
		base.gameObject.SetActive(true);
		this.imageCtrl.SetImage(nextNewFunciton.picture);
		this.functionName.text = string.Format(StormLocalization.Get("playerLvUp"), nextNewFunciton.openLv);
		this.effect.Play();
	}
}
