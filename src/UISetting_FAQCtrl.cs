/*
 * Marks one FAQ entry by showing its selected or normal sprite; helpID picks the help template it
 * shows.
 */
using UnityEngine;

public class UISetting_FAQCtrl : MonoBehaviour
{
	public int helpID;

	public GameObject normalSprite;

	public GameObject selectSprite;

	public void Select(bool bSelect)
	{
		if (this.normalSprite != null)
		{
			this.normalSprite.SetActive(!bSelect);
		}
		if (this.selectSprite != null)
		{
			this.selectSprite.SetActive(bSelect);
		}
	}
}
