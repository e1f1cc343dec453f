/*
 * Tip panel: opening it shows a fixed role image, Skip closes it and starts the battle, and OK
 * only closes it.
 */
using UnityEngine;

public class EmptyTowerTip : UIPanelCtrlBase
{
	public UITextureCtrl roleImage;

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);
		if (this.roleImage != null)
		{
			this.roleImage.SetTexture(9000046);
		}
	}

	public void OnSkipBtnClicked()
	{
		this.CloseClick();
		UIBattlePanel.instance.StartFight();
	}

	public void OnOkBtnClicked()
	{
		this.CloseClick();
	}
}
