/*
 * Shows one hero equipment slot. Positions below 5 hold equipment, 5 and 6 hold ornaments, and 7
 * and above hold artifacts. SetEquipWithBagInfo stores the bag item, then hands its server record
 * to SetEquipWithSvrInfo, which fills the icon and level labels. SetEquipWithClubInfo fills the
 * same widgets from a HeroEquipInfo, using its type field instead of the position. Lock and
 * isLocked decide whether OnClick forwards the click to handleObj.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
public class EquipSlotCtrl : MonoBehaviour {
	public GameObject emptyIcon;
	public UIIconCtrl equipmentIcon;
	public UILabel lblStrengthLv;
	public UILabel lblRefineLv;
	public int slotPosition;
	public EquipDataInfo equipmentData;
	public OrnamentDataInfo ornamentData;
	public HeroEquipInfo equipInfo;
	public ArtifactDataInfo artifactData;

    public UIParticleEffect equipEffect;
    public GameObject redPoint;

    public GameObject suo;
    public GameObject handleObj;
    public string handleMsg;
    /// <summary>
    /// Starts true, so OnClick ignores clicks until Lock(false) has been called.
    /// </summary>
    private bool isLocked = true;

	/// <summary>
	/// For position 6, only ornamentData is assigned; the other two data fields keep their earlier
	/// values. The red point is recomputed only for equipment positions.
	/// </summary>
	public void SetEquipWithBagInfo(object info, int position){
		if (position < 5) {
			equipmentData = info as EquipDataInfo;   
			SetEquipWithSvrInfo (equipmentData == null ? null : equipmentData.equipBagInfo, position);
            SetEquipRedPoint(equipmentData, position);
		} else if (position < 7) {
			ornamentData = info as OrnamentDataInfo;   
			SetEquipWithSvrInfo (ornamentData == null ? null : ornamentData.OrnamentBagInfo, position);
		} else {
			artifactData = info as ArtifactDataInfo;   
			SetEquipWithSvrInfo (artifactData == null ? null : artifactData.artifactBagInfo, position);
		}
	}

	/// <summary>
	/// The object passed in must match the position range, or the cast gives null and the field
	/// read after it throws.
	/// </summary>
	public void SetEquipWithSvrInfo(object info, int position){
		slotPosition = position;
		if (info == null) {
			emptyIcon.SetActive (true);
			equipmentIcon.gameObject.SetActive (false);
			return;
		} else {
			emptyIcon.SetActive (false);
			equipmentIcon.gameObject.SetActive (true);
		}

		int iconid = 0;
		int equipGrade = 0;
		int star = 0;
		// Ornaments and artifacts keep star at 0, and artifacts keep strengthLv at 0, so their
		// strength label reads "Lv.0".
		EItemType sprType = EItemType.EquipmentAndDebris;
		int gold = 0;
		int refineLv = 0;
		int strengthLv = 0;
		bool effect = false;

		if (position < 5) {
			EquipBagInfo equipBagInfo = info as EquipBagInfo;
			EquipTemplateVO tempVO = EquipTemplateVODataCenter.GetTemplateVO (equipBagInfo.equipId, true); 
			iconid = tempVO.piture;
			equipGrade = tempVO.grade;
			star = tempVO.star;
			gold = tempVO.isGold;
			refineLv = BagDataCenter.GetEquipRefineLev (equipBagInfo.key);
			strengthLv = equipBagInfo.lv;
			effect = tempVO.isEffect == 1;
		} else if (position < 7) {
			OrnamentsInfo ornamentBagInfo = info as OrnamentsInfo;
			OrnamentsTemplateVO tempVO = OrnamentsTemplateVODataCenter.GetTemplateVO (ornamentBagInfo.itemId, true);
			iconid = tempVO.piture;
			equipGrade = tempVO.grade;
			gold = tempVO.isGold;
			refineLv = ornamentBagInfo.refinelv;
			strengthLv = ornamentBagInfo.lv;
			sprType = EItemType.ornaments;
		} else {
			ArtifactData artData = info as ArtifactData;
			ArtifactTemplateVO tempVO = ArtifactTemplateVODataCenter.GetTemplateVO (artData.artifactId, true);
			iconid = tempVO.Icon;
			equipGrade = artData.artifactGrade;
			gold = 0;
			// For artifacts, the refine label shows the artifact grade, the same value used as
			// equipGrade.
			refineLv = artData.artifactGrade;
			sprType = EItemType.Artifact;
		}

		equipmentIcon.SetInfo (null, 0, iconid, equipGrade, 0, null, gold == 1, false, -1);
		// The star sprite is picked by item type, so it must run after sprType is chosen above.
		equipmentIcon.SetStarSpriteWithJudge((int)sprType, star);
		if (lblRefineLv != null) {
			lblRefineLv.text = refineLv.ToString ();
		}
		if (lblStrengthLv != null) {
			lblStrengthLv.text = string.Format("Lv.{0}",strengthLv);
		}

		if (equipEffect != null) {
			if (effect) {
				equipEffect.Play();
			} else {
				equipEffect.Stop(false);
			}
		}
	}

	public void SetEquipWithClubInfo(HeroEquipInfo info, int position){
		slotPosition = position;
		equipInfo = info;
		if (info == null) {
			emptyIcon.SetActive (true);
			equipmentIcon.gameObject.SetActive (false);
			return;
		} else {
			emptyIcon.SetActive (false);
			equipmentIcon.gameObject.SetActive (true);
		}

		int iconid = 0;
		int equipGrade = 0;
		int gold = 0;
		bool effect = false;

		// A type other than 1, 2 or 3 leaves iconid, grade and gold at 0, but the icon is still
		// shown.
		if (info.type == 1) {
			EquipTemplateVO tempVO = EquipTemplateVODataCenter.GetTemplateVO(info.templateId, true);
			iconid = tempVO.piture;
			equipGrade = tempVO.grade;
			gold = tempVO.isGold;
			effect = tempVO.isEffect == 1;
		} else if (info.type == 2) {
			OrnamentsTemplateVO tempVO = OrnamentsTemplateVODataCenter.GetTemplateVO(info.templateId, true);
			iconid = tempVO.piture;
			equipGrade = tempVO.grade;
			gold = tempVO.isGold;
		} else if (info.type == 3) {
			ArtifactTemplateVO tempVO = ArtifactTemplateVODataCenter.GetTemplateVO(info.templateId, true);
			iconid = tempVO.Icon;
			equipGrade = info.traitLv;
			gold = 0;
		}

		equipmentIcon.SetInfo (null, 0, iconid, equipGrade, 0, null, gold == 1, false, -1);
		if (lblRefineLv != null) {
			lblRefineLv.text = info.traitLv.ToString ();
		}
		if (lblStrengthLv != null) {
			lblStrengthLv.text = string.Format("Lv.{0}",info.lv);
		}

        if (equipEffect != null) {
            if (effect) {
                equipEffect.Play();
            } else {
                equipEffect.Stop(false);
            }
        }
    }

    /// <summary>
    /// Lock(false) turns on both emptyIcon and the equipment icon; a later SetEquip call sets which
    /// one stays visible.
    /// </summary>
    public void Lock(bool state) {
        suo.SetActive(state);
        emptyIcon.SetActive(!state);
        equipmentIcon.gameObject.SetActive(!state);
        isLocked = state;
    }

    public void OnClick() {
        if (isLocked) {
            return;
        }
        if (handleObj != null && !string.IsNullOrEmpty(handleMsg)) {
            // The slot itself is the message argument, and DontRequireReceiver means no error is
            // raised if handleObj has no method with that name.
            handleObj.SendMessage(handleMsg,this,SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Lights the red point when some equipment not worn by a hero matches this slot's type and
    /// either the slot is empty or that item has a higher grade. For example, with grade 3 equipped
    /// and a grade 4 item in the bag, the point turns on.
    /// </summary>
    private void SetEquipRedPoint(EquipDataInfo equip, int pos) {
        // The equipment type is compared directly with the slot position.
        List<EquipDataInfo> list = BagDataCenter.GetEquipsNotInHero().Where(e => e.equipTemplateVO.equipType == pos).ToList();

        if (list == null || list.Count <= 0) {
            redPoint.SetActive(false);
            return;
        }else if (equip == null) {
            redPoint.SetActive(true);
            return;
        }

        foreach (EquipDataInfo item in list) {
            if (item.equipTemplateVO.grade > equip.equipTemplateVO.grade) {
                redPoint.SetActive(true);
                return;
            }
        }
        redPoint.SetActive(false);

    }

}
