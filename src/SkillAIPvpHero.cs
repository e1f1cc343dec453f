/*
 * Builds a hero's skills with no active skill: the active slot is cleared and never filled.
 * Passive slots 1 to 3 take the template's skill2 to skill4 directly, with no initial variant, and
 * each id must pass CanUseSkill. A slot that is already filled is kept and only rebound with
 * SetSkillInfo. Without a template, only the active slot changes.
 */
using UnityEngine;

public class SkillAIPvpHero : SkillAIBase {

    public override void InitSkillData( ActorAIBase actor ) {
        base.InitSkillData( actor );
        this.skill1 = null;
        HeroSkillTemplateVO heroSkill = HeroSkillTemplateVODataCenter.GetTemplateVO( myActor.actorInfo.myId, true );
        // get hero skill info
        if ( heroSkill != null ) {
            if (actor.CanUseSkill(heroSkill.skill2))
            {
                if (this.passiveSkill1 == null)
                {
                    passiveSkill1 = SkillManager.CreateSkill(SkillType.Passive, heroSkill.skill2);
                }
                if (passiveSkill1 != null)
                {
                    passiveSkill1.SetSkillInfo(this.myActor, 0);
                }
            }
            if (actor.CanUseSkill(heroSkill.skill3))
            {
                if (this.passiveSkill2 == null)
                {
                    passiveSkill2 = SkillManager.CreateSkill(SkillType.Passive, heroSkill.skill3);
                }
                if (passiveSkill2 != null)
                {
                    passiveSkill2.SetSkillInfo(this.myActor, 0);
                }
            }
            if (actor.CanUseSkill(heroSkill.skill4))
            {
                if (this.passiveSkill3 == null)
                {
                    passiveSkill3 = SkillManager.CreateSkill(SkillType.Passive, heroSkill.skill4);
                }
                if (passiveSkill3 != null)
                {
                    passiveSkill3.SetSkillInfo(this.myActor, 0);
                }
            }
        }
        
    }
    public void ReleaseSkill()
    {
    }
}
