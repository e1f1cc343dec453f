/*
 * Shows the detail popup for one ornament. _OnOpen reads a mode code and a payload from its
 * arguments. It resolves them into a template (ornamentData) and, for modes other than 0, 2 and 4,
 * into the owned instance (ornamentsInfo) held inside ornamentDataInfo; SetUIInfo then fills the
 * panel. SetUIInfo calls the section fillers in a fixed order: header, current attributes,
 * per-level growth, refinement (instance modes only), fated heroes and description, each reading
 * these shared fields. The enhance and refine buttons hand ornamentDataInfo to the
 * strengthen/refine panel and close this one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class OrnamentDetailPanel : UIPanelCtrlBase
{
	/// <summary>
	/// Mode codes passed as the first open argument. _OnOpen, SetUIInfo and SetUpValuePerLevel
	/// compare against the literal numbers, not these names, so any change here must be matched
	/// there. Modes 0 and 2 carry a template, 4 carries a template ID, and any other value carries
	/// an OrnamentDataInfo.
	/// </summary>
	public const int SimpleOrnament = 0;

	public const int OrnamentInBag = 1;

	public const int OrnamentChips = 2;

	public const int ComposeAwardOrnament = 3;

	public const int OrnamentID = 4;

	/// <summary>
	/// Relaid, and its scroll view reset, at the end of SetUIInfo, but only for ornaments outside
	/// the JINGYANSHIPING position, which use objJYDescription instead.
	/// </summary>
	public UIEquipDetailGrid ornamentGrid;

	public UIScrollView scrollView;

	public UISprite spriteBG;

	public GameObject ObjGetAward;

	public UIIconCtrl icon;

	public UILabel lblName;

	public UILabel lblPosition;

	public UILabel lblLv;

	public UILabel lblStar;

	public UILabel equipedHero;

	public UILabel lblCurProperty1;

	public UILabel lblCurValue1;

	public UILabel lblCurProperty2;

	public UILabel lblCurValue2;

	public UILabel lblCurProperty3;

	public UILabel lblCurValue3;

	public GameObject strengthBtn;

	public UILabel lblAddProperty1;

	public UILabel lblAddValue1;

	public UILabel lblAddProperty2;

	public UILabel lblAddValue2;

	public UILabel lblAddProperty3;

	public UILabel lblAddValue3;

	public GameObject ObjRefineAtt;

	public UIButton3 btnRefine;

	public UILabel lblRefineLv;

	public UILabel lblRefineProperty1;

	public UILabel lblRefineValue1;

	public UILabel lblRefineProperty2;

	public UILabel lblRefineValue2;

	public UILabel lblRefineProperty3;

	public UILabel lblRefineValue3;

	public GameObject objfatedHero;

	public UISuperGrid fatedHeroGrid;

	public GameObject fatedHeroItemPrefab;

	public UILabel description;

	public GameObject objJYDescription;

	public UILabel jyDescription;

	[HideInInspector]
	public OrnamentsTemplateVO ornamentData;

	[HideInInspector]
	public OrnamentsInfo ornamentsInfo;

	[HideInInspector]
	public OrnamentDataInfo ornamentDataInfo;

	[HideInInspector]
	public int ornamentType;

	public const int jyOrnamentBgHeight = 270;

	public const int otherOrnamentBgHeight = 434;

	/// <summary>
	/// Clears the instance fields before the base open and SetInitUI, so a reused panel does not
	/// keep the previous ornament. With no arguments the panel is reset but nothing is filled.
	/// Example: (4, 1001) looks up template 1001, while (1, info) reads both template and instance
	/// from info. A payload whose runtime type does not match the mode throws InvalidCastException.
	/// </summary>
	protected override void _OnOpen(params object[] obj)
	{
		this.ornamentsInfo = null;
		this.ornamentDataInfo = null;
		base._OnOpen(obj);
		this.SetInitUI();
		if (obj != null && obj.Length > 0)
		{
			this.ornamentType = (int)obj[0];
			if (this.ornamentType == 0 || this.ornamentType == 2)
			{
				this.ornamentData = (OrnamentsTemplateVO)obj[1];
			}
			else if (this.ornamentType == 4)
			{
				this.ornamentData = OrnamentsTemplateVODataCenter.GetTemplateVO((int)obj[1], true);
			}
			else
			{
				this.ornamentDataInfo = (OrnamentDataInfo)obj[1];
				this.ornamentData = this.ornamentDataInfo.ornamentsTempVO;
				this.ornamentsInfo = this.ornamentDataInfo.OrnamentBagInfo;
			}
			this.SetUIInfo();
		}
	}

	/// <summary>
	/// Hides the level, star, refine and award widgets that only instance modes turn back on. It
	/// shows the fated-hero block until SetHeroFateValue decides.
	/// </summary>
	public void SetInitUI()
	{
		this.ObjGetAward.SetActive(false);
		this.ornamentData = null;
		this.ornamentsInfo = null;
		this.lblLv.gameObject.SetActive(false);
		this.lblStar.gameObject.SetActive(false);
		this.ObjRefineAtt.gameObject.SetActive(false);
		this.objfatedHero.SetActive(true);
		this.equipedHero.text = string.Empty;
	}

	/// <summary>
	/// Returns with nothing drawn when the template is missing. Instance modes also require
	/// ornamentsInfo, because SetRefineValue reads its refine level without a null check.
	/// </summary>
	public void SetUIInfo()
	{
		if (this.ornamentData == null)
		{
			return;
		}
		// JINGYANSHIPING ornaments show the separate description block in place of the scrollable
		// attribute view.
		if (this.ornamentData.equipType == (int)EmEquipPosition.JINGYANSHIPING)
		{
			this.objJYDescription.SetActive(true);
			this.scrollView.gameObject.SetActive(false);
		}
		else
		{
			this.objJYDescription.SetActive(false);
			this.scrollView.gameObject.SetActive(true);
		}
		// Template-only modes skip SetRefineValue, so the refine section stays hidden as SetInitUI
		// left it.
		if (this.ornamentType == 0 || this.ornamentType == 2 || this.ornamentType == 4)
		{
			if (this.ornamentData == null)
			{
				return;
			}
			this.SetBaseValue(this.ornamentData);
			this.SetCurAttValue(this.ornamentData);
			this.SetUpValuePerLevel(this.ornamentData);
			this.SetHeroFateValue(this.ornamentData);
			this.SetDescriptionValue(this.ornamentData);
		}
		else
		{
			if (this.ornamentData == null || this.ornamentsInfo == null)
			{
				return;
			}
			// The award object appears only when the mode equals EmOrnamentDetailType.TO_UP.
			if (this.ornamentType == (int)EmOrnamentDetailType.TO_UP)
			{
				this.ObjGetAward.SetActive(true);
			}
			this.SetBaseValue(this.ornamentData);
			this.SetCurAttValue(this.ornamentData);
			this.SetUpValuePerLevel(this.ornamentData);
			this.SetRefineValue(this.ornamentData);
			this.SetHeroFateValue(this.ornamentData);
			this.SetDescriptionValue(this.ornamentData);
		}
		// Relays the grid and scrolls back to the top only after every section is filled, and only
		// when the scroll view is the visible one.
		if (this.ornamentData.equipType != (int)EmEquipPosition.JINGYANSHIPING)
		{
			this.ornamentGrid.UpdateGrid();
			this.scrollView.ResetPosition();
		}
	}

	/// <summary>
	/// Fills the header. The name is wrapped in the grade colour code and closed with [-]. The
	/// position text comes from the key "equipment" plus equipType, so equipType 3 gives
	/// equipment3. Level, refine star and wearer are written only when ornamentsInfo is set;
	/// otherwise those labels stay hidden. A heroKey with no matching hero clears the wearer text.
	/// </summary>
	public void SetBaseValue(OrnamentsTemplateVO ornament)
	{
		this.icon.SetInfoWithJudge(null, 0L, ornament.piture, ornament.grade, 0, null, false, false, -1, true);
		this.lblName.text = MUtils.GetItemQualityColor(ornament.grade) + StormLocalization.Get(ornament.nameID) + "[-]";
		this.lblPosition.text = StormLocalization.Get("equipment" + ornament.equipType.ToString());
		if (this.ornamentsInfo != null)
		{
			this.lblLv.gameObject.SetActive(true);
			this.lblStar.gameObject.SetActive(true);
			this.lblLv.text = string.Format("Lv.{0}", this.ornamentsInfo.lv);
			this.lblStar.text = this.ornamentsInfo.refinelv.ToString();
			HeroData heroDataByHeroKey = HeroDataCenter.GetHeroDataByHeroKey(this.ornamentsInfo.heroKey);
			if (heroDataByHeroKey != null)
			{
				this.equipedHero.text = string.Format("{0}({1})[-]", MUtils.GetHeroQualityColor(heroDataByHeroKey.heroTmpl.star), StormLocalization.Get(heroDataByHeroKey.heroTmpl.nameType));
			}
			else
			{
				this.equipedHero.text = string.Empty;
			}
		}
	}

	/// <summary>
	/// Shows up to three non-zero attributes in three fixed label slots, filled in array order; a
	/// fourth or later non-zero attribute is not shown. All slots and icons are emptied first, and
	/// a slot counts as free while its property text is empty.
	/// </summary>
	public void SetCurAttValue(OrnamentsTemplateVO ornament)
	{
		this.lblCurProperty1.text = string.Empty;
		this.lblCurValue1.text = string.Empty;
		this.lblCurProperty2.text = string.Empty;
		this.lblCurValue2.text = string.Empty;
		this.lblCurProperty3.text = string.Empty;
		this.lblCurValue3.text = string.Empty;
		MUtils.AddAttrIcon(this.lblCurProperty1.gameObject, string.Empty);
		MUtils.AddAttrIcon(this.lblCurProperty2.gameObject, string.Empty);
		MUtils.AddAttrIcon(this.lblCurProperty3.gameObject, string.Empty);
		if (ornament != null)
		{
			// The order here must match the localization keys in attrKeys index for index.
			int[] attrValues = new int[]
			{
				ornament.attack,
				ornament.hp,
				ornament.hit,
				ornament.crit,
				ornament.dodge,
				ornament.tenacity,
				ornament.block,
				ornament.storm
			};
			// For an owned ornament each stat becomes base + growth × level. For example, attack
			// 100 with attackUp 10 at lv 5 gives 150. Template-only modes show the bare base
			// values.
			if (this.ornamentsInfo != null)
			{
				attrValues[0] += ornament.attackUp * this.ornamentsInfo.lv;
				attrValues[1] += ornament.hpUp * this.ornamentsInfo.lv;
				attrValues[2] += ornament.hitUp * this.ornamentsInfo.lv;
				attrValues[3] += ornament.critUp * this.ornamentsInfo.lv;
				attrValues[4] += ornament.dodgeUp * this.ornamentsInfo.lv;
				attrValues[5] += ornament.tenacityup * this.ornamentsInfo.lv;
				attrValues[6] += ornament.blockup * this.ornamentsInfo.lv;
				attrValues[7] += ornament.stormup * this.ornamentsInfo.lv;
			}
			string[] attrKeys = new string[]
			{
				"EquipRefineType1",
				"EquipRefineType3",
				"EquipRefineType7",
				"EquipRefineType4",
				"EquipRefineType6",
				"EquipRefineType5",
				"EquipRefineType8",
				"EquipRefineType9"
			};
			// Indices 0 and 1 (attack, hp) print as whole numbers. The rest are divided by 100 and
			// given a percent sign, so crit 1500 prints as 15%.
			for (int i = 0; i < attrValues.Length; i++)
			{
				if (attrValues[i] != 0)
				{
					if (this.lblCurProperty1.text == string.Empty)
					{
						this.lblCurProperty1.text = StormLocalization.Get(attrKeys[i]) + ":";
						if (i > 1)
						{
							this.lblCurValue1.text = attrValues[i] / 100f + "%";
						}
						else
						{
							this.lblCurValue1.text = attrValues[i].ToString();
						}
						MUtils.AddAttrIcon(this.lblCurProperty1.gameObject, attrKeys[i]);
					}
					else if (this.lblCurProperty2.text == string.Empty)
					{
						this.lblCurProperty2.text = StormLocalization.Get(attrKeys[i]) + ":";
						if (i > 1)
						{
							this.lblCurValue2.text = attrValues[i] / 100f + "%";
						}
						else
						{
							this.lblCurValue2.text = attrValues[i].ToString();
						}
						MUtils.AddAttrIcon(this.lblCurProperty2.gameObject, attrKeys[i]);
					}
					else if (this.lblCurProperty3.text == string.Empty)
					{
						this.lblCurProperty3.text = StormLocalization.Get(attrKeys[i]) + ":";
						if (i > 1)
						{
							this.lblCurValue3.text = attrValues[i] / 100f + "%";
						}
						else
						{
							this.lblCurValue3.text = attrValues[i].ToString();
						}
						MUtils.AddAttrIcon(this.lblCurProperty3.gameObject, attrKeys[i]);
					}
				}
			}
		}
	}

	/// <summary>
	/// Uses the same three-slot layout and formatting as SetCurAttValue, but lists the per-level
	/// growth values instead of totals. The result is therefore the same whether or not the
	/// ornament is owned.
	/// </summary>
	public void SetUpValuePerLevel(OrnamentsTemplateVO ornament)
	{
		this.lblAddProperty1.text = string.Empty;
		this.lblAddValue1.text = string.Empty;
		this.lblAddProperty2.text = string.Empty;
		this.lblAddValue2.text = string.Empty;
		this.lblAddProperty3.text = string.Empty;
		this.lblAddValue3.text = string.Empty;
		MUtils.AddAttrIcon(this.lblAddProperty1.gameObject, string.Empty);
		MUtils.AddAttrIcon(this.lblAddProperty2.gameObject, string.Empty);
		MUtils.AddAttrIcon(this.lblAddProperty3.gameObject, string.Empty);
		if (ornament != null)
		{
			int[] attrValues = new int[]
			{
				ornament.attackUp,
				ornament.hpUp,
				ornament.hitUp,
				ornament.critUp,
				ornament.dodgeUp,
				ornament.tenacityup,
				ornament.blockup,
				ornament.stormup
			};
			string[] attrKeys = new string[]
			{
				"EquipRefineType1",
				"EquipRefineType3",
				"EquipRefineType7",
				"EquipRefineType4",
				"EquipRefineType6",
				"EquipRefineType5",
				"EquipRefineType8",
				"EquipRefineType9"
			};
			for (int i = 0; i < attrValues.Length; i++)
			{
				if (attrValues[i] != 0)
				{
					if (this.lblAddProperty1.text == string.Empty)
					{
						this.lblAddProperty1.text = StormLocalization.Get(attrKeys[i]) + ":";
						if (i > 1)
						{
							this.lblAddValue1.text = attrValues[i] / 100f + "%";
						}
						else
						{
							this.lblAddValue1.text = attrValues[i].ToString();
						}
						MUtils.AddAttrIcon(this.lblAddProperty1.gameObject, attrKeys[i]);
					}
					else if (this.lblAddProperty2.text == string.Empty)
					{
						this.lblAddProperty2.text = StormLocalization.Get(attrKeys[i]) + ":";
						if (i > 1)
						{
							this.lblAddValue2.text = attrValues[i] / 100f + "%";
						}
						else
						{
							this.lblAddValue2.text = attrValues[i].ToString();
						}
						MUtils.AddAttrIcon(this.lblAddProperty2.gameObject, attrKeys[i]);
					}
					else if (this.lblAddProperty3.text == string.Empty)
					{
						this.lblAddProperty3.text = StormLocalization.Get(attrKeys[i]) + ":";
						if (i > 1)
						{
							this.lblAddValue3.text = attrValues[i] / 100f + "%";
						}
						else
						{
							this.lblAddValue3.text = attrValues[i].ToString();
						}
						MUtils.AddAttrIcon(this.lblAddProperty3.gameObject, attrKeys[i]);
					}
				}
			}
		}
		// The strengthen button appears for mode 1 and for the EmOrnamentDetailType.TO_UP mode,
		// whether or not any growth row was filled.
		this.strengthBtn.SetActive(this.ornamentType == (int)EmOrnamentDetailType.TO_UP || this.ornamentType == 1);
	}

	/// <summary>
	/// Called only in instance modes, after SetUIInfo has checked ornamentsInfo. The refine section
	/// and button show for grade 2 and above outside the JINGYANSHIPING position. Bonuses come from
	/// the refine table row for this ornament ID and refine level; with no row, all eight values
	/// stay 0 and every slot stays empty. Unlike the other attribute sections, every value prints
	/// as a percentage, attack and hp included, so attackUp2 250 shows 2.5%.
	/// </summary>
	public void SetRefineValue(OrnamentsTemplateVO ornament)
	{
		EmEquipPosition emEquipPosition = (EmEquipPosition)ornament.equipType;
		this.ObjRefineAtt.gameObject.SetActive(ornament.grade >= 2 && emEquipPosition != EmEquipPosition.JINGYANSHIPING);
		this.btnRefine.gameObject.SetActive(ornament.grade >= 2 && emEquipPosition != EmEquipPosition.JINGYANSHIPING);
		this.lblRefineProperty1.text = string.Empty;
		this.lblRefineValue1.text = string.Empty;
		this.lblRefineProperty2.text = string.Empty;
		this.lblRefineValue2.text = string.Empty;
		this.lblRefineProperty3.text = string.Empty;
		this.lblRefineValue3.text = string.Empty;
		MUtils.AddAttrIcon(this.lblRefineProperty1.gameObject, string.Empty);
		MUtils.AddAttrIcon(this.lblRefineProperty2.gameObject, string.Empty);
		MUtils.AddAttrIcon(this.lblRefineProperty3.gameObject, string.Empty);
		this.lblRefineLv.text = string.Format("Lv.{0}", this.ornamentsInfo.refinelv);
		OrnamentsRefineTemplateVO ornamentsRefineTemplateVO = StaticDataCenter.GetOrnamentsRefineTemplateVO(ornament.ornamentsID, this.ornamentsInfo.refinelv);
		int[] attrValues = new int[8];
		if (ornamentsRefineTemplateVO != null)
		{
			attrValues[0] = ornamentsRefineTemplateVO.attackUp2;
			attrValues[1] = ornamentsRefineTemplateVO.hpUp2;
			attrValues[2] = ornamentsRefineTemplateVO.hitUp2;
			attrValues[3] = ornamentsRefineTemplateVO.critUp2;
			attrValues[4] = ornamentsRefineTemplateVO.dodgeUp2;
			attrValues[5] = ornamentsRefineTemplateVO.tenacityup2;
			attrValues[6] = ornamentsRefineTemplateVO.blockUp2;
			attrValues[7] = ornamentsRefineTemplateVO.stormUp2;
		}
		string[] attrKeys = new string[]
		{
			"EquipRefineType1",
			"EquipRefineType3",
			"EquipRefineType7",
			"EquipRefineType4",
			"EquipRefineType6",
			"EquipRefineType5",
			"EquipRefineType8",
			"EquipRefineType9"
		};
		for (int i = 0; i < attrValues.Length; i++)
		{
			if (attrValues[i] != 0)
			{
				if (string.IsNullOrEmpty(this.lblRefineProperty1.text))
				{
					this.lblRefineProperty1.text = StormLocalization.Get(attrKeys[i]) + ":";
					this.lblRefineValue1.text = attrValues[i] / 100f + "%";
					MUtils.AddAttrIcon(this.lblRefineProperty1.gameObject, attrKeys[i]);
				}
				else if (string.IsNullOrEmpty(this.lblRefineProperty2.text))
				{
					this.lblRefineProperty2.text = StormLocalization.Get(attrKeys[i]) + ":";
					this.lblRefineValue2.text = attrValues[i] / 100f + "%";
					MUtils.AddAttrIcon(this.lblRefineProperty2.gameObject, attrKeys[i]);
				}
				else if (string.IsNullOrEmpty(this.lblRefineProperty3.text))
				{
					this.lblRefineProperty3.text = StormLocalization.Get(attrKeys[i]) + ":";
					this.lblRefineValue3.text = attrValues[i] / 100f + "%";
					MUtils.AddAttrIcon(this.lblRefineProperty3.gameObject, attrKeys[i]);
				}
			}
		}
	}

	public void SetHeroFateValue(OrnamentsTemplateVO ornament)
	{
		// Reads the ID from ornamentData rather than the ornament argument. The returned list is
		// sorted in place, and an empty list hides the whole fated-hero block.
		List<EuipmentsFatedHeroData> equipmentsFatedHeros = HeroDataCenter.GetEquipmentsFatedHeros(this.ornamentData.ornamentsID);
		equipmentsFatedHeros.Sort(EuipmentsFatedHeroData.CompaireFunc);
		if (equipmentsFatedHeros.Count == 0)
		{
			this.objfatedHero.SetActive(false);
		}
		else
		{
			this.objfatedHero.SetActive(true);
			this.fatedHeroGrid.SetInfoList<EuipmentsFatedHeroData>(equipmentsFatedHeros, this.fatedHeroItemPrefab, false, true);
		}
	}

	public void SetDescriptionValue(OrnamentsTemplateVO ornament)
	{
		// Both description labels get the same localized text; SetUIInfo decides which of the two
		// blocks is visible.
		this.jyDescription.text = StormLocalization.Get(ornament.ornamentsTypeID);
		this.description.text = StormLocalization.Get(ornament.ornamentsTypeID);
	}

	/// <summary>
	/// Passes mode 0 with the wrapper to the strengthen/refine panel; onRefineClick passes 1.
	/// </summary>
	public void onEnhanceClick()
	{
		// The OrnamentBag function gates strengthening. The panel closes afterward even when no bag data was
		// opened.
		if (!RoleDataCenter.IsFunctionOpenedAndShowTips(EmFunctionID.OrnamentBag, false))
		{
			return;
		}
		if (this.ornamentDataInfo != null)
		{
			UIPanelManagerLocal.instance.OpenPanel("City/OrnamentStrengthAndRefiningPanel", new object[]
			{
				this.ornamentDataInfo,
				0
			});
		}
		this.CloseClick();
	}

	public void onRefineClick()
	{
		if (!RoleDataCenter.IsFunctionOpenedAndShowTips(EmFunctionID.OrnamentBag, false))
		{
			return;
		}
		// Refining needs both the OrnamentBag and the OrnamentRefine function to be open.
		if (!RoleDataCenter.IsFunctionOpenedAndShowTips(EmFunctionID.OrnamentRefine, false))
		{
			return;
		}
		// Unlike onEnhanceClick, a missing wrapper here leaves this panel open.
		if (this.ornamentDataInfo == null)
		{
			return;
		}
		UIPanelManagerLocal.instance.OpenPanel("City/OrnamentStrengthAndRefiningPanel", new object[]
		{
			this.ornamentDataInfo,
			1
		});
		this.CloseClick();
	}

	/// <summary>
	/// A click on the panel itself closes it.
	/// </summary>
	public void OnClick()
	{
		this.CloseClick();
	}
}
