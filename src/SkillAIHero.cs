/*
 * Builds a hero's skills from its hero skill template. The active slot is filled only for a
 * positive skill1 id and is bound with the wave's active skill cooldown. The no-cooldown effect is
 * started once and kept while its reference is set. The passive slots are then emptied and rebuilt
 * by InitPassiveSkillData, which picks the levelled-up or initial skill id for each slot and skips
 * ids that CanUseSkill rejects.
 */
using UnityEngine;

public class SkillAIHero : SkillAIBase {

    public override void InitSkillData( ActorAIBase actor ) {
        base.InitSkillData( actor );
        HeroSkillTemplateVO heroSkill = HeroSkillTemplateVODataCenter.GetTemplateVO( myActor.actorInfo.myId, true );
        // get hero skill info
        if ( heroSkill != null ) {
            if ( heroSkill.skill1 > 0 ) {
                if ( this.skill1 == null ) {
                    skill1 = SkillManager.CreateSkill( SkillType.Active, heroSkill.skill1 );
                }
                if ( skill1 != null ) {
                    skill1.SetSkillInfo(this.myActor,LevelManagerBattle.waveData.activeSkillCD);
                    if ( NoCDEffectObj == null ) {
                        // Played only while NoCDEffectObj is null, so repeated initialisation does
                        // not stack the effect.
                        NoCDEffectObj = EffectController.PlayEffect(NOCDEFFECTID, myActor, EffectPlayType.RELEASE);
                    }
                }
            }

            // Clearing all three forces InitPassiveSkillData to create fresh passives, so its
            // level-up swap matters only when it is called on its own.
            passiveSkill1 = null;
            passiveSkill2 = null;
            passiveSkill3 = null;
            InitPassiveSkillData();
        }
    }

    private const int NOCDEFFECTID = 30;
    public EffectData NoCDEffectObj;

    public override void InitPassiveSkillData(int AILevel = 10)
    {
        HeroSkillTemplateVO heroSkill = HeroSkillTemplateVODataCenter.GetTemplateVO(myActor.actorInfo.myId, true);
        int newSkillId = 0;
        if ( heroSkill != null ) {
            HeroAI heroActor = this.myActor as HeroAI;
            if ( heroActor != null) {
                // After a level-up, a slot still holding the initial skill is discarded so the
                // levelled skill2 can replace it; a slot holding anything else is kept and only
                // rebound.
                if ( heroActor.isLevelUp && passiveSkill1!=null && passiveSkill1.skillTemp.skillId == heroSkill.initialSkill2 ) {
                    passiveSkill1 = null;
                }
                // Actors that are not HeroAI always get the initial id; the same pattern repeats
                // for slots 2 and 3 with skill3/initialSkill3 and skill4/initialSkill4.
                newSkillId = heroActor.isLevelUp ? heroSkill.skill2 : heroSkill.initialSkill2;
            }
            else
                newSkillId = heroSkill.initialSkill2;
            // An id that CanUseSkill rejects leaves the slot as it is, whether empty or filled.
            if (myActor.CanUseSkill(newSkillId) )
            {
                if (passiveSkill1 == null)
                {
                    passiveSkill1 = SkillManager.CreateSkill(SkillType.Passive, newSkillId);
                }
                if (passiveSkill1 != null)
                {
                    passiveSkill1.SetSkillInfo(this.myActor, 0);
                }
            }

            if ( heroActor != null) {
                if ( heroActor.isLevelUp && passiveSkill2 != null && passiveSkill2.skillTemp.skillId == heroSkill.initialSkill3 ) {
                    passiveSkill2 = null;
                }
                newSkillId = heroActor.isLevelUp ? heroSkill.skill3 : heroSkill.initialSkill3;
            }
            else
                newSkillId = heroSkill.initialSkill3;
            if (myActor.CanUseSkill(newSkillId) )
            {
                if (passiveSkill2 == null)
                {
                    passiveSkill2 = SkillManager.CreateSkill(SkillType.Passive, newSkillId);
                }
                if (passiveSkill2 != null)
                {
                    passiveSkill2.SetSkillInfo(this.myActor, 0);
                }
            }

            if ( heroActor != null) {
                if ( heroActor.isLevelUp && passiveSkill3 != null && passiveSkill3.skillTemp.skillId == heroSkill.initialSkill4 ) {
                    passiveSkill3 = null;
                }
                newSkillId = heroActor.isLevelUp ? heroSkill.skill4 : heroSkill.initialSkill4;
            }
            else
                newSkillId = heroSkill.initialSkill4;
            if (myActor.CanUseSkill(newSkillId) )
            {
                if (passiveSkill3 == null)
                {
                    passiveSkill3 = SkillManager.CreateSkill(SkillType.Passive, newSkillId);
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
