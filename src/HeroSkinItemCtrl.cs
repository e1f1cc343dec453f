/*
 * Fills one row of the collapsible skin list from a HeroSkinInfo: its name, ownership status, up
 * to three attribute lines and an obtain text. It then lays the labels out top to bottom and sizes
 * the background. Layout walks a y cursor down from the attribute title, subtracting each placed
 * label's height plus a gap. Attribute lines two and three take no space when they are absent.
 * Base x positions are captured on the first SetData only, so a reused row does not add retractGap
 * again. The final y sets contentHeight for the collapsible base.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hero skin item ctrl.
/// </summary>
public class HeroSkinItemCtrl : UICollapsibleListItemCtrlBase {
	
	public UILabel lblSkinName;
	public UILabel lblSkinStatus;
	
	public UILabel lblSkinAttributeName01;
	public UILabel lblSkinAttributeValue01;
	
	public UILabel lblSkinAttributeName02;
	public UILabel lblSkinAttributeValue02;
	
	public UILabel lblSkinAttributeName03;
	public UILabel lblSkinAttributeValue03;
	
	public UILabel lblSkinObtain;
	
	public UILabel lblSkinAttributeTitle;
	public UILabel lblSkinObtainTitle;
	
	public UISprite contenBg;
	public UISprite selectBg;
	public UISprite normalBg;

	
	/// <summary>
	/// Horizontal indent added to the saved base x of every attribute-name label and the obtain
	/// label.
	/// </summary>
	public float retractGap;
	
	/// <summary>
	/// moduleGapUp separates the third attribute line from the obtain title; moduleGapBelow is the
	/// space under each section title.
	/// </summary>
	public float moduleGapUp;
	public float moduleGapBelow;	
	
	/// <summary>
	/// Space left after each content label.
	/// </summary>
	public float contentGap;
	
	public HeroSkinInfo heroSkinInfo;
	
	/// <summary>
	/// Guards the one-time capture of the base x values below.
	/// </summary>
	private bool baseXSaved;
	private float name1BaseX;
	private float name2BaseX;
	private float name3BaseX;
	private float obtainBaseX;
	
	public override void SetData (int itemIndex, object userData) {
		base.SetData(itemIndex, userData);
		if (!baseXSaved) {
			name1BaseX = lblSkinAttributeName01.transform.localPosition.x;
			name2BaseX = lblSkinAttributeName02.transform.localPosition.x;
			name3BaseX = lblSkinAttributeName03.transform.localPosition.x;
			obtainBaseX = lblSkinObtain.transform.localPosition.x;
			baseXSaved = true;
		}
		// userData must be a List<HeroSkinInfo> that holds an entry at itemIndex.
		heroSkinInfo = ((List<HeroSkinInfo>)userData)[itemIndex];

		lblSkinName.text = StormLocalization.Get(heroSkinInfo.skinTemp.nameType);

		// No server record means not owned, status 0 owned but not worn, and status 1 worn. Other
		// statuses keep the previous text.
		if (heroSkinInfo.skinServer == null) {
			lblSkinStatus.text = StormLocalization.Get("HeroSkin_Not_Own");
		} else if(heroSkinInfo.skinServer.status ==0){
			lblSkinStatus.text = StormLocalization.Get("HeroSkin_Not_Dress");
		} else if(heroSkinInfo.skinServer.status ==1){
			lblSkinStatus.text = StormLocalization.Get("HeroSkin_Dressed");
		}

		// The cursor starts at the title's current y; writing that y back leaves the title where
		// it was.
		float y = lblSkinAttributeTitle.transform.localPosition.y;
		Vector3 tempSkinTitlePos = lblSkinAttributeTitle.transform.localPosition;
		tempSkinTitlePos.y = y;
		lblSkinAttributeTitle.transform.localPosition = tempSkinTitlePos;
		y -= (lblSkinAttributeTitle.height + moduleGapBelow);

		// When valueID1 is 0, the first name label shows the no-attribute text and its value is
		// hidden. That label is never hidden, so it always takes space.
		if(heroSkinInfo.skinTemp.valueID1 != 0)
		{
			SetAttributeData(heroSkinInfo.skinTemp.valueID1, lblSkinAttributeName01, lblSkinAttributeValue01);
			lblSkinAttributeValue01.gameObject.SetActive(true);
		}
		else
		{
			lblSkinAttributeName01.text = StormLocalization.Get("skin_attribute_no");
			lblSkinAttributeValue01.gameObject.SetActive(false);
		}
		
		Vector3 tempName1Pos = lblSkinAttributeName01.transform.localPosition;
		// x is the label's original x plus retractGap, so a reused row keeps the same offset.
		tempName1Pos.x = name1BaseX + retractGap;
		tempName1Pos.y = y;
		
		lblSkinAttributeName01.transform.localPosition = tempName1Pos;
		y -= lblSkinAttributeName01.height + contentGap;
		
		// Lines two and three are hidden entirely when their id is 0 and do not move the cursor.
		if(heroSkinInfo.skinTemp.valueID2 != 0)
		{
			SetAttributeData(heroSkinInfo.skinTemp.valueID2, lblSkinAttributeName02, lblSkinAttributeValue02);
			lblSkinAttributeName02.gameObject.SetActive(true);
			lblSkinAttributeValue02.gameObject.SetActive(true);
			
			Vector3 tempName2Pos = lblSkinAttributeName02.transform.localPosition;
			tempName2Pos.x = name2BaseX + retractGap;
			tempName2Pos.y = y;
			
			lblSkinAttributeName02.transform.localPosition = tempName2Pos;
			y -= (lblSkinAttributeName02.height + contentGap);
		}
		else
		{
			lblSkinAttributeName02.gameObject.SetActive(false);
			lblSkinAttributeValue02.gameObject.SetActive(false);
		}
		
		if(heroSkinInfo.skinTemp.valueID3 != 0)
		{
			SetAttributeData(heroSkinInfo.skinTemp.valueID3, lblSkinAttributeName03, lblSkinAttributeValue03);
			lblSkinAttributeName03.gameObject.SetActive(true);
			lblSkinAttributeValue03.gameObject.SetActive(true);
			
			Vector3 tempName3Pos = lblSkinAttributeName03.transform.localPosition;
			tempName3Pos.x = name3BaseX + retractGap;
			tempName3Pos.y = y;
			
			lblSkinAttributeName03.transform.localPosition = tempName3Pos;
			// Only a present third line adds moduleGapUp. Otherwise the obtain title follows the
			// last line's contentGap.
			y -= (lblSkinAttributeName03.height + moduleGapUp);
		}
		else
		{
			lblSkinAttributeName03.gameObject.SetActive(false);
			lblSkinAttributeValue03.gameObject.SetActive(false);
		}

		Vector3 tempSkinSourceTitlePos = lblSkinObtainTitle.transform.localPosition;
		tempSkinSourceTitlePos.y = y;
		lblSkinObtainTitle.transform.localPosition = tempSkinSourceTitlePos;
		y -= (lblSkinObtainTitle.height + moduleGapBelow);
		
		lblSkinObtain.text = StormLocalization.Get(heroSkinInfo.skinTemp.obtainTypeID);
		
		Vector3 tempSkinObtainPos = lblSkinObtain.transform.localPosition;
		tempSkinObtainPos.x = obtainBaseX + retractGap;
		tempSkinObtainPos.y = y;
		
		lblSkinObtain.transform.localPosition = tempSkinObtainPos;
		y -= (lblSkinObtain.height + contentGap);
		
		// Worked example with the title at y 0 and title height 20, moduleGapBelow 10, one
		// attribute 20 high, contentGap 5, obtain title 20 and obtain text 30. y runs 0, -30, -55,
		// -85, -120. With titleBarHeight 40 the background is 160 and contentHeight 120.
		contenBg.height = -(int)y + (int)titleBarHeight;
		contentHeight = contenBg.height - (int)titleBarHeight;
	}

	

	/// <summary>
	/// Exactly one of the two backgrounds is active.
	/// </summary>
	public void SetSelect(bool status) {
		selectBg.gameObject.SetActive(status);
		normalBg.gameObject.SetActive(!status);
	}
	
	/// <summary>
	/// A missing value template leaves both labels unchanged. The name key is "EquipRefineType"
	/// plus the attribute type.
	/// </summary>
	public static void SetAttributeData(int valueId, UILabel lblAttributeName, UILabel lblAttributeValue)
	{
		valueTemplateVO tempValueData = valueTemplateVODataCenter.GetTemplateVO(valueId);
		if(tempValueData != null)
		{
			string attributeName = StormLocalization.Get("EquipRefineType" + tempValueData.attributeType);
			lblAttributeName.text = attributeName;
			
			// A flat value of 0 means the stat is a percentage stored in ten-thousandths, so 1500
			// becomes "15%".
			if(tempValueData.value == 0)
			{
				lblAttributeValue.text = string.Format("{0}%", tempValueData.percentage / 10000f * 100);
			}
			else
			{
				lblAttributeValue.text = tempValueData.value.ToString();
			}
		}
	}
}
