/*
 * Shows the result of a hero upgrade: old stats as labels, new stats as number counters, old and
 * new portraits, and the one skill that changed. _OnOpen expects the old bean, the new bean and a
 * close callback. SetData first writes the old values into the counters and stores the targets in
 * the to-fields. It then calls OnEndAnimaPlayEnd, which writes those targets into the counters.
 * Closing runs the callback after the base close, and OnClick closes the panel and reports a guide
 * event.
 */
using UnityEngine;

public class HeroUpgradeSucessPanel : UIPanelCtrlBase 
{
	#region Field
	
	public UIHeroSkillShowItem oldSkillItem;
	public UIHeroSkillShowItem newSkillItem;

	
	// portrait
	public HeroPortraitCtrl oldHeroPortrait;
	public HeroPortraitCtrl newHeroPortrait;
	
	// level
	public UILabel labelLevel;
	
	// power
	public UILabel labelPower;
	
	// td damage
	public UILabel labelTDAttackFrom;
	
	// hp
	public UILabel labelHpFrom;
	
	// attack
	public UILabel labelAttackFrom;
	
	// phy def
	public UILabel labelPhyDefFrom;
	
	// mag def
	public UILabel labelMagDefFrom;
	
	public NumberEffect labelLevelTo;
 	
 	public NumberEffect labelPowerTo;
 	
	public NumberEffect labelTDAttackTo;
 	
 	public NumberEffect labelHpTo;
 	
 	public NumberEffect labelAttackTo;
 	
 	public NumberEffect labelPhyDefTo;
 	
 	public NumberEffect labelMagDefTo;
 	

	/// <summary>
	/// Target values filled by SetData and written to the counters by OnEndAnimaPlayEnd, which is
	/// public and can apply them again.
	/// </summary>
	private int toLevel;
	private long toPower;
	private int toAtt;
	private int toTdAtt;
	private int toHp;
	private int toMagDef;
	private int toPhyDef;
 	
 	#endregion	
  
	private VoidDelegate OnCloseEvent;
 
	#region OPCODE
	
	protected override void _OnOpen (params object[] obj) {
		// With fewer than three arguments nothing is set, and any callback from an earlier open is
		// kept.
		if (obj.Length < 3) {
			return;
		}
			
		// The as casts yield null for wrong types, and SetData dereferences both beans without
		// checking.
		SetData(obj[0] as HeroAttributeBean, obj[1] as HeroAttributeBean);
		// A null callback is allowed; _OnClose checks it before invoking.
		OnCloseEvent = (VoidDelegate)obj[2];
  	 
	}
	
 	
	protected override void _OnClose () {
		base._OnClose();
		if(OnCloseEvent != null)
			OnCloseEvent();
	}
	
	#endregion
	
	#region SET_DATA
	
	private void SetData (HeroAttributeBean oldData, HeroAttributeBean newData) {
		// The from-labels get the old bean's stats; tower-defence attack is computed from hero id,
		// step, level and key.
		labelLevel.text = oldData.lv.ToString();
		labelPower.text = oldData.fightPower.ToString();
		labelAttackFrom.text = oldData.attack.ToString();
		labelTDAttackFrom.text = HeroDataCenter.GetHeroTDAttack((int)oldData.heroId, (int)oldData.stepLv, (int)oldData.lv,oldData.key).ToString();
		labelPhyDefFrom.text = oldData.armor.ToString();
		labelMagDefFrom.text = oldData.magicResistance.ToString();
		labelHpFrom.text = oldData.hp.ToString();
		
		// Counters start at the old values and are overwritten with the targets by
		// OnEndAnimaPlayEnd at the end of the same SetData call.
		labelLevelTo.numValue = (int)oldData.lv;
		labelPowerTo.numValue = oldData.fightPower;

		labelAttackTo.numValue = (int)oldData.attack;
		labelTDAttackTo.numValue = HeroDataCenter.GetHeroTDAttack((int)oldData.heroId, (int)oldData.stepLv, (int)oldData.lv,oldData.key);
		labelPhyDefTo.numValue =(int)oldData.armor;
		labelMagDefTo.numValue =(int)oldData.magicResistance;
		labelHpTo.numValue = (int)oldData.hp;
		
		// The new level is the default, but a matching limit template replaces it with that step's
		// level cap.
		toLevel = (int)newData.lv;
 
		HeroTemplateVO heroTmp = HeroTemplateVODataCenter.GetTemplateVO((int)newData.heroId);
		if (heroTmp != null) {
			// The limit key combines star and step: star 5 at stepLv 2 gives 5200.
			heroLimitTemplateVO limitTmp = heroLimitTemplateVODataCenter.GetTemplateVO(heroTmp.star*1000+newData.stepLv*100,true);
 
 	      	if (limitTmp != null) {
				toLevel = limitTmp.levelLimit;
			}
		}
		
		toPower = newData.fightPower;
		toAtt = (int)newData.attack;
		toTdAtt = HeroDataCenter.GetHeroTDAttack((int)newData.heroId, (int)newData.stepLv, (int)newData.lv,newData.key);
		toHp = (int)newData.hp;
		toMagDef = (int)newData.magicResistance;
		toPhyDef = (int)newData.armor;
		OnEndAnimaPlayEnd();
		
		// Each portrait uses the template for its own bean's hero id and is skipped when that
		// template is missing.
		HeroTemplateVO heroTmpl = HeroTemplateVODataCenter.GetTemplateVO((int)oldData.heroId);
		if (heroTmpl != null) {
			oldHeroPortrait.SetPortrait(heroTmpl, oldData);
		}
		
		heroTmpl = HeroTemplateVODataCenter.GetTemplateVO((int)newData.heroId);
		if (heroTmpl != null) {
			newHeroPortrait.SetPortrait(heroTmpl, newData);
		}

		// Skill templates are looked up by hero id, and the comparison runs only when both exist.
		HeroSkillTemplateVO currySkillTemp = HeroSkillTemplateVODataCenter.GetTemplateVO((int)oldData.heroId);
		HeroSkillTemplateVO nextSkillTemp = HeroSkillTemplateVODataCenter.GetTemplateVO((int)newData.heroId);
		if(currySkillTemp != null && nextSkillTemp != null)
		{
			SetSkillInfo(oldData,newData,currySkillTemp,nextSkillTemp);

		}
		
	}
 	
 	
 	
 	/// <summary>
 	/// 技能设置
 	/// </summary>
 	/// <param name="oldData">Old data.</param>
 	/// <param name="newData">New data.</param>
 	/// <param name="currySkillTemp">Curry skill temp.</param>
 	/// <param name="nextSkillTemp">Next skill temp.</param>
 	private void SetSkillInfo(HeroAttributeBean oldData,HeroAttributeBean newData,
				HeroSkillTemplateVO currySkillTemp ,HeroSkillTemplateVO nextSkillTemp)
 	{
 		//获取到技能ID 和技能位置
		int skillId = 0;
		int nextSkillId =0 ;
		int skillPosition = 0;

		// Slots are compared in order: skills 1 to 3, then PVP skills 1 to 3 as positions 4 to 6.
		// Only the first differing slot is shown.
		if(currySkillTemp.skill1 != nextSkillTemp.skill1)
		{
			skillId = currySkillTemp.skill1;
			nextSkillId = nextSkillTemp.skill1;
			skillPosition = 1;
		}
		else if(currySkillTemp.skill2 != nextSkillTemp.skill2)
		{
			skillId = currySkillTemp.skill2;
			nextSkillId = nextSkillTemp.skill2;
			skillPosition = 2;
		}
		else if(currySkillTemp.skill3 != nextSkillTemp.skill3)
		{
			skillId = currySkillTemp.skill3;
			nextSkillId = nextSkillTemp.skill3;
			skillPosition = 3;
		}
		else 	if(currySkillTemp.skillPVP1 != nextSkillTemp.skillPVP1)
		{
			skillId = currySkillTemp.skillPVP1;
			nextSkillId = nextSkillTemp.skillPVP1;
			skillPosition = 4;
		}
		else 	if(currySkillTemp.skillPVP2 != nextSkillTemp.skillPVP2)
		{
			skillId = currySkillTemp.skillPVP2;
			nextSkillId = nextSkillTemp.skillPVP2;
			skillPosition = 5;
		}
		else 	if(currySkillTemp.skillPVP3 != nextSkillTemp.skillPVP3)
		{
			skillId = currySkillTemp.skillPVP3;
			nextSkillId = nextSkillTemp.skillPVP3;
			skillPosition = 6;
		}


		// When no slot differs or either id is 0, the two skill items keep their previous content.
		if(skillId == 0 ||nextSkillId == 0||skillPosition ==0)
		{
			return;
		}
		oldSkillItem.SetData(oldData, skillId,skillPosition);
		newSkillItem.SetData(newData,nextSkillId,skillPosition);

 	}
	public void OnEndAnimaPlayEnd() {
		labelLevelTo.numValue = toLevel;
		labelPowerTo.numValue = toPower;
		labelAttackTo.numValue = toAtt;
		labelTDAttackTo.numValue = toTdAtt;

		labelPhyDefTo.numValue = toPhyDef;
		labelMagDefTo.numValue = toMagDef;
		labelHpTo.numValue = toHp;

	}
	#endregion

	/// <summary>
	/// Closes the panel first, then tells the beginner guide the panel was closed by clicking blank
	/// space.
	/// </summary>
	public void OnClick () {
		CloseClick();
		BeginnersGuideLogic.ProcessEvent(EmGuideEvent.ClosePanelViaClickScreenBlank, 0);
	}
}
