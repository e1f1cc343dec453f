using UnityEngine;

/// <summary>
/// VIP button of the main city: shows the player's VIP level on the button.
/// </summary>
public class VipButtonCtrl : MonoBehaviour
{
	public UILabel vipLvLabel;

	/// <summary>
	/// Writes the current VIP level on the button; true when the player has a VIP level to show.
	/// </summary>
	public bool SetIcon()
	{
		int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
		if (vipLvLabel != null)
		{
			vipLvLabel.text = vipLv.ToString();
		}
		return vipLv > 0;
	}
}
