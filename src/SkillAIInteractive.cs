/*
 * Gives a scene interactive its single skill from its template, and only when the skill id is
 * positive. A triggerType of 1 puts the skill in the active slot, and any other value puts it in
 * passive slot 1. The slot is created only if it is empty and is then bound to the actor.
 */
using UnityEngine;

public class SkillAIInteractive : SkillAIBase {

    public override void InitSkillData( ActorAIBase interactive ) {
        base.InitSkillData( interactive );
        SceneInteractiveTemplateVO sit = StaticDataCenter.GetSceneInteractiveTemplate( interactive.actorInfo.myId );
        if ( sit != null && sit.skillId > 0) {
            if (sit.triggerType == 1)
            {
                if (this.skill1 == null)
                {
                    skill1 = SkillManager.CreateSkill(SkillType.Active, sit.skillId);
                }
                if (this.skill1 != null)
                {
                    skill1.SetSkillInfo(this.myActor, 0);
                }
            }
            else
            {
                if (this.passiveSkill1 == null)
                {
                    passiveSkill1 = SkillManager.CreateSkill(SkillType.Passive, sit.skillId);
                }
                if (this.passiveSkill1 != null)
                {
                    passiveSkill1.SetSkillInfo(this.myActor, 0);
                }
            }
        }
    }
}
