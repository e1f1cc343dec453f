/*
 * Builds a monster's skills from its monster template: skill1 feeds the active slot, and skill2 to
 * skill4 feed passive slots 1 to 3. A slot is created only while it is empty, and then every
 * non-null slot is bound to the actor with 0 as SetSkillInfo's second argument. Without a template
 * the slots stay as they were.
 */
using UnityEngine;

public class SkillAIBoss : SkillAIBase {

    public override void InitSkillData( ActorAIBase enemy ) {
        base.InitSkillData( enemy );
        MonsterTemplateVO monsterData = StaticDataCenter.GetMonsterTemplate( enemy.actorInfo.myId );
        if ( monsterData != null ) {
            if (this.skill1 == null)
            {
                // CreateSkill may return null, which the check that follows tolerates.
                skill1 = SkillManager.CreateSkill(SkillType.Active, monsterData.skill1);
            }
            if (this.skill1 != null)
            {
                skill1.SetSkillInfo(this.myActor, 0);
            }

            if (this.passiveSkill1 == null)
            {
                passiveSkill1 = SkillManager.CreateSkill(SkillType.Passive, monsterData.skill2);
            }
            if (this.passiveSkill1 != null)
            {
                passiveSkill1.SetSkillInfo(this.myActor, 0);
            }

            if (this.passiveSkill2 == null)
            {
                passiveSkill2 = SkillManager.CreateSkill(SkillType.Passive, monsterData.skill3);
            }
            if (this.passiveSkill2 != null)
            {
                this.passiveSkill2.SetSkillInfo(this.myActor, 0);
            }

            if (this.passiveSkill3 == null)
            {
                passiveSkill3 = SkillManager.CreateSkill(SkillType.Passive, monsterData.skill4);
            }
            if (this.passiveSkill3 != null)
            {
                this.passiveSkill3.SetSkillInfo(this.myActor, 0);
            }



        }
    }
}
