/*
 * Grid cell for one unreal pet form. The grid data is cast to the pet ID, the template's head icon
 * is shown, and the lock and active markers reflect PetDataCenter's owned list and current form.
 */
using System;
using UnityEngine;

public class PetUnrealItem : UISuperGridItemCtrl
{
	public UIImageCtrl petIcon;

	public GameObject lockObj;

	public GameObject unrealObj;

	public GameObject canLockObj;

	[HideInInspector]
	public int petID;

	[HideInInspector]
	public PetTemplateVO sacredVO;

	public override void SetInfo(UISuperGridItemInfo data)
	{
		base.SetInfo(data);
		this.petID = (int)data.mDataBase;
		// canLockObj is hidden on every refresh, and nothing here shows it again.
		this.canLockObj.SetActive(false);
		this.sacredVO = PetTemplateVODataCenter.GetTemplateVO(this.petID, true);
		this.petIcon.SetImage(this.sacredVO.headIcon);
		// There are three states. A form that is not owned shows the lock. An owned form that is
		// current shows the unreal marker. Any other owned form shows neither marker.
		if (PetDataCenter.ownPetUnrealList.Contains(this.petID))
		{
			if (this.petID == PetDataCenter.curUnrealID)
			{
				this.lockObj.SetActive(false);
				this.unrealObj.SetActive(true);
			}
			else
			{
				this.lockObj.SetActive(false);
				this.unrealObj.SetActive(false);
			}
		}
		else
		{
			this.lockObj.SetActive(true);
			this.unrealObj.SetActive(false);
		}
	}
}
