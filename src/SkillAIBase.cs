/*
 * Holds an actor's skills, one active slot and three passive slots, and decides which of them
 * plays. InitSkillData must run before anything else, since it sets the actor and creates the
 * delayed-sound list; subclasses fill the slots from static data. UpdateSkill ticks the slots in a
 * fixed priority, the PlayHero and PlayActive methods gate and cast the active skill, and
 * CheckAndPlayPassiveTigger picks at most one passive per trigger event. Sounds with a flight
 * delay wait in waitPlayAudio until CheckPlayFlySound counts them down.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillAIBase : MonoBehaviour {

    public SkillManager passiveSkill1;
    public SkillManager passiveSkill2;
    public SkillManager passiveSkill3;
    public SkillManager skill1;			// hero 的主动技能和怪物的平A、Boss的主动技能
    public ActorAIBase myActor;

    /// <summary>
    /// Multiplier handed to every slot's UpdateSkill; ChangeCDSpeed replaces it outright.
    /// </summary>
    public float skillCDSpeed = 1;
    /// <summary>
    /// CalculateSkillOrder adds to this on each call without resetting it, so two calls double
    /// skill1's contribution.
    /// </summary>
    public int skillOrder = 0;

    public bool isPlaying = false;
    /// <summary>
    /// Sounds waiting out their flight delay. InitSkillData is the only place that creates this
    /// list, so PlayFlySound needs that call first.
    /// </summary>
    private List<WaitPlayAudioStruct> waitPlayAudio;
    private float frame;
    private float frameTime;
    virtual public void InitSkillData(ActorAIBase actor)
    {
        this.myActor = actor;
        // The existing list is kept on re-initialisation, so pending sounds survive a second
        // InitSkillData.
        if (this.waitPlayAudio == null)
            waitPlayAudio = new List<WaitPlayAudioStruct>();

    }

    virtual public void InitPassiveSkillData(int AILevel = 10)
    {
    }


    public void PreloadActiveEffect() {
        if ( myActor == null ) {
            Debug.LogError( "PreloadEffect Error: actor = null" );
            return;
        }
        if (this.skill1 != null) {
            EffectController.PreloadEffect(myActor, skill1.skillTemp.effectId);
            // Both the cast sound and the hit sound are loaded along with the effect.
            AudioMgr.LoadSound(this.skill1.skillCtrlTemp.SoundID);
            AudioMgr.LoadSound(this.skill1.skillCtrlTemp.hitSoundID);
        }
    }

    public void PreloadPassiveEffect() {
        // Unlike PreloadActiveEffect, this does not check that myActor is set.
        if (this.passiveSkill1 != null)
            EffectController.PreloadEffect(myActor, passiveSkill1.skillTemp.effectId);
        if (this.passiveSkill2 != null)
            EffectController.PreloadEffect(myActor, passiveSkill2.skillTemp.effectId);
        if (this.passiveSkill3 != null)
            EffectController.PreloadEffect(myActor, passiveSkill3.skillTemp.effectId);
    }

    /// <summary>
    /// The hero argument is not read; only skill1's damage is added.
    /// </summary>
    public void CalculateSkillOrder( HeroAI hero ) {
        if ( skill1 != null ) {
            this.skillOrder += skill1.SkillDamage();
        }
    }

    public void ChangeCDSpeed(float newPercent) {
        this.skillCDSpeed = newPercent;
    }

    /// <summary>
    /// Slots are tried in the order active, passive 1, 2, 3, and the first whose UpdateSkill
    /// returns true ends the call, so lower slots are not updated that time. isPlaying mirrors
    /// whether any of them returned true.
    /// </summary>
    public bool UpdateSkill() {
        if (this.skill1 != null && this.skill1.UpdateSkill(this.skillCDSpeed))
        {
            this.isPlaying = true;
            return true;
        }
            
        if (this.passiveSkill1 != null && this.passiveSkill1.UpdateSkill(this.skillCDSpeed))
        {
            this.isPlaying = true;
            return true;
        }

        if (this.passiveSkill2 != null && this.passiveSkill2.UpdateSkill(this.skillCDSpeed))
        {
            this.isPlaying = true;
            return true;
        }

        if (this.passiveSkill3 != null && this.passiveSkill3.UpdateSkill(this.skillCDSpeed))
        {
            this.isPlaying = true;
            return true;
        }

        this.isPlaying = false; 
        return false;
    }

    /// <summary>
    /// Matches on template skillId in slot order and returns null when no passive slot holds it.
    /// </summary>
    public SkillManager GetPassiveSkill(int skillId) {
        if (passiveSkill1 != null && passiveSkill1.skillTemp.skillId == skillId)
            return passiveSkill1;
        if (passiveSkill2 != null && passiveSkill2.skillTemp.skillId == skillId)
            return passiveSkill2;
        if (passiveSkill3 != null && passiveSkill3.skillTemp.skillId == skillId)
            return passiveSkill3;
        return null;
    }


    public void Interrupt()
    {
        // Does nothing unless the last UpdateSkill or a cast marked this as playing.
        if (!isPlaying)
            return;
        if (this.skill1 != null && this.skill1.isPlaying)
            this.skill1.Interrupt();
        InterruptPassive();
        this.isPlaying = false;
    }


    public void InterruptPassive()
    {
        if (this.passiveSkill1 != null && this.passiveSkill1.isPlaying)
            this.passiveSkill1.Interrupt();
        if (this.passiveSkill2 != null && this.passiveSkill2.isPlaying)
            this.passiveSkill2.Interrupt();
        if (this.passiveSkill3 != null && this.passiveSkill3.isPlaying)
            this.passiveSkill3.Interrupt();
    }

    /// <summary>
    /// The four gates are the same as in CanActiveSkill: cooldown, mana (checked only when the
    /// template exists), actor availability and cast lock. They run before the actor is turned, so
    /// a refused cast leaves its facing and target untouched.
    /// </summary>
    public bool PlayHeroSkill(Vector3 pos)
    {
        if (skill1.CDTime > 0)
            return false;
        if (skill1.skillTemp != null && LevelManagerBattle.CurrentMana() < skill1.consumeMana)
            return false;
        if (!myActor.IsAvaliable())
            return false;
        if (this.myActor.CannotCastSkill())
            return false;

        pos.y = 0;
        Vector3 baseDir = pos - transform.position;
        myActor.transform.rotation = Quaternion.LookRotation(baseDir);

        myActor.RemoveAttackTarget();

        if (PlayActiveSkill(pos))
        {
            // OnPressSkill fires only after a successful cast, so passives tied to pressing never
            // run on a refused press.
            CheckAndPlayPassiveTigger(SkillTriggerConditions.OnPressSkill);
            return true;
        }
        return false;
    }


    public bool PlayHeroSkillDir(Vector3 dir)
    {
        if (skill1.CDTime > 0)
            return false;
        if (skill1.skillTemp != null && LevelManagerBattle.CurrentMana() < skill1.consumeMana)
            return false;
        if (!myActor.IsAvaliable())
            return false;
        if (this.myActor.CannotCastSkill())
            return false;

        
        myActor.transform.rotation = Quaternion.LookRotation(dir);

        myActor.RemoveAttackTarget();
        // This is a point one unit ahead plus the unit direction, relative to the actor's
        // position.
        Vector3 pos = myActor.myTransform.position + myActor.myTransform.forward + dir.normalized;
        if (PlayActiveSkill(pos))
        {
            CheckAndPlayPassiveTigger(SkillTriggerConditions.OnPressSkill);
            return true;
        }
        return false;
    }


    /// <summary>
    /// Same flow as PlayActiveSkill, except that the skill starts from a direction instead of a
    /// point.
    /// </summary>
    public bool PlayActiveSkillDir(Vector3 dir)
    {
        if (!this.skill1.StartSkillEffectsDir(dir))
            return false;

        InterruptPassive();
        this.isPlaying = true;
        if (UIBattleDynamicPanel.instance != null && !string.IsNullOrEmpty(this.skill1.skillTemp.nameId))
            UIBattleDynamicPanel.instance.ShowSkillName(this.transform, StormLocalization.Get(this.skill1.skillTemp.nameId), myActor.actorHeight);

        PlayEffectAudio(this.skill1.skillCtrlTemp);

        CheckAndPlayPassiveTigger(SkillTriggerConditions.OnCastSkill, skill1.skillTemp.skillId);

        myActor.CastSkill(AniType.JiNeng01, this.skill1);
        return true;

    }

    public bool PlayActiveSkill(Vector3 pos)
    {
        // Nothing changes if the skill refuses to start.
        if ( !this.skill1.StartSkillEffects(pos) )
            return false;

        // Any running passive is interrupted so the active skill takes over the actor.
        InterruptPassive();
        this.isPlaying = true;
        if (UIBattleDynamicPanel.instance != null && !string.IsNullOrEmpty(this.skill1.skillTemp.nameId))
            UIBattleDynamicPanel.instance.ShowSkillName(this.transform, StormLocalization.Get(this.skill1.skillTemp.nameId), myActor.actorHeight);

        PlayEffectAudio(this.skill1.skillCtrlTemp);

        // OnCastSkill can start a passive in reaction, so it runs after the cast's own audio and
        // before the cast animation.
        CheckAndPlayPassiveTigger(SkillTriggerConditions.OnCastSkill, skill1.skillTemp.skillId);

        myActor.CastSkill(AniType.JiNeng01, this.skill1);
        return true ;

    }

    /// <summary>
    /// Runs the same checks as PlayHeroSkill on any skill passed in, without casting.
    /// </summary>
    public bool CanActiveSkill(SkillManager skill)
    {
        if (skill.CDTime > 0)
            return false;
        if (skill.skillTemp != null && LevelManagerBattle.CurrentMana() < skill.consumeMana)
            return false;
        if (!myActor.IsAvaliable())
            return false;
        if (this.myActor.CannotCastSkill())
            return false;
        return true;
    }

    // 检查并自动启动有条件的被动技能
    public bool CheckAndPlayPassiveTigger( SkillTriggerConditions triggerType, int param = 0 ) {
        // No passive reacts while the active skill plays, and an unavailable actor reacts only to
        // OnDie.
        if ( this.skill1 != null && this.skill1.isPlaying )
            return false;
        if ( triggerType!=SkillTriggerConditions.OnDie && !myActor.IsAvaliable() )
            return false;
        if ( this.myActor.CannotCastSkill() )
            return false;
        
        SkillManager passiveTrigger = null;
        // Only the first passive slot that matches the trigger is chosen, in slot order 1, 2, 3.
        if ( this.passiveSkill1 != null && this.passiveSkill1.CheckPassiveSkillTrigger(triggerType, param) ) {
            passiveTrigger = this.passiveSkill1;
        } else if ( this.passiveSkill2 != null && this.passiveSkill2.CheckPassiveSkillTrigger(triggerType, param) ) {
            passiveTrigger = this.passiveSkill2;
        } else if ( this.passiveSkill3 != null && this.passiveSkill3.CheckPassiveSkillTrigger(triggerType, param) ) {
            passiveTrigger = this.passiveSkill3;
        }
        // Before playing, a BeforeSkill trigger is raised with the chosen skill's id. If another
        // passive answers it, the chosen skill only starts its cooldown and does not play. This
        // recursion passes through the same gates, so it can chain further.
        if ( passiveTrigger != null ) {
            //检查是否有置前的技能
            if (CheckAndPlayPassiveTigger(SkillTriggerConditions.BeforeSkill, passiveTrigger.skillTemp.skillId))
            {
                passiveTrigger.StartSkillCD();
                return true;
            }
            return PlayPassiveSkilll(passiveTrigger);
        }
        return false;
    }

    public bool PlayPassiveSkilll(SkillManager passiveSkill)
    {
        // The passive starts at the actor's own position.
        if ( !passiveSkill.StartSkillEffects(transform.position) )
            return false;

        this.isPlaying = true;
        PlayEffectAudio(passiveSkill.skillCtrlTemp);

        // A passive's cast also raises OnCastSkill, so one passive can trigger another.
        CheckAndPlayPassiveTigger(SkillTriggerConditions.OnCastSkill, passiveSkill.skillTemp.skillId);
        // The animation plays when the actor counts as alive or when the skill's trigger condition
        // is 10. Either way the effects have already started and true is returned.
        bool En = passiveSkill != null && passiveSkill.skillTriggerTemp != null && passiveSkill.skillTriggerTemp.condition == 10;
        if ( myActor.IsAlive(SkillTriggerConditions.Always) || En)
        {
            // Each slot has its own animation; slot 3 uses GongJi01 on heroes and JiNeng04 on
            // other actors.
            if ( passiveSkill == passiveSkill1)
                myActor.CastSkill(AniType.JiNeng02, passiveSkill);
            else if ( passiveSkill == passiveSkill2)
                myActor.CastSkill(AniType.JiNeng03, passiveSkill);
            else if ( passiveSkill == passiveSkill3)
                if (this is SkillAIHero)
                    myActor.CastSkill(AniType.GongJi01, passiveSkill);
                else
                    myActor.CastSkill(AniType.JiNeng04, passiveSkill);
        }

        return true;
    }
    public void PlayEffectAudio(SkillControlTemplateVO skillCtrlTemp)
    {
        // A positive flyTimeSound delays the cast sound by that many milliseconds; otherwise the
        // sound plays now.
        if (skillCtrlTemp != null && skillCtrlTemp.flyTimeSound > 0)
        {
            this.PlayFlySound(skillCtrlTemp);
        }
        else
        {
            AudioMgr.PlaySound(skillCtrlTemp.SoundID);
        }        
    }

    public void PlayFlySound(SkillControlTemplateVO skillCtrlTemp)
    {
        WaitPlayAudioStruct ws = new WaitPlayAudioStruct();
        // RemainingTime is in milliseconds, matching the countdown in CheckPlayFlySound.
        ws.RemainingTime = skillCtrlTemp.flyTimeSound;
        ws.skillControlTmp = skillCtrlTemp;
        this.waitPlayAudio.Add(ws);
    }

    public void CheckPlayFlySound()
    {
        if (this.waitPlayAudio == null)
            return;
        // Runs backward so RemoveAt does not skip the next entry. Each call subtracts the frame
        // time in milliseconds, so a 500 ms delay at 60 frames per second (about 16.7 ms each)
        // plays on roughly the thirtieth call.
        for ( var i = this.waitPlayAudio.Count - 1; i >= 0; i-- )
        {
            this.waitPlayAudio[i].RemainingTime = this.waitPlayAudio[i].RemainingTime - Time.deltaTime * 1000;
            if (this.waitPlayAudio[i].RemainingTime <= 0)
            {
                AudioMgr.PlaySound(this.waitPlayAudio[i].skillControlTmp.SoundID);
                this.waitPlayAudio.RemoveAt(i);
            }
        }
    }
}
/// <summary>
/// Being a class lets CheckPlayFlySound change RemainingTime on the list entry in place.
/// </summary>
public class WaitPlayAudioStruct
{
    public float RemainingTime;
    public SkillControlTemplateVO skillControlTmp;

}
