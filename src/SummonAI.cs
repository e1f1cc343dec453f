using UnityEngine;

/// <summary>
/// A monster a hero's skill summons to fight on the heroes' side: made from the monster table like
/// any monster, but it walks no path. It appears at its birth point, fights the enemies that come
/// within its alert range, goes back to its birth point when none is left, and disappears when the
/// summoning skill effect's duration has run out (a duration of 0 keeps it until it dies).
/// </summary>
public class SummonAI : MonsterAI
{
    public Vector3 birthPos;
    public float lifeTime;
    private float lifeTimer;

    public void InitSummonData(SkillEffectTemplateVO effectTemp, Vector3 posBirth, ActorAIBase summoner)
    {
        birthPos = posBirth;
        lifeTime = StaticDataCenter.GetTime(effectTemp.duration);
        lifeTimer = 0f;
        transform.position = posBirth;
        if (summoner != null)
        {
            transform.rotation = summoner.transform.rotation;
        }
    }

    protected override void InitData(int actorId)
    {
        base.InitData(actorId);
        actorInfo.camp = actorInfoBackUp.camp = CampType.Hero;
        reportMonster = WaveRecord.GetSummon(actorId);
        report = reportMonster.reportActor;
    }

    void LateUpdate()
    {
        if (lifeTime <= 0f || !IsAvaliable() || curState == ActorStatus.Disappear || curState == ActorStatus.Die)
        {
            return;
        }
        lifeTimer += Time.deltaTime;
        if (lifeTimer >= lifeTime)
        {
            ChangeState(ActorStatus.Disappear);
        }
    }

    protected override void UpdateMove()
    {
        if (LookingForEnemy())
        {
            return;
        }
        LookTo(birthPos);
        if (MoveTo(birthPos))
        {
            ChangeState(ActorStatus.Idle);
        }
    }

    protected override void UpdateIdle()
    {
        LookingForEnemy();
    }

    protected override void EnterAssaultBack()
    {
        ChangeState(ActorStatus.Move);
    }

    /// <summary>
    /// It walks no path: an enemy weighs it by plain distance, as any hero-side actor.
    /// </summary>
    public override int GetDistanceOnPath(ActorAIBase target)
    {
        return (int)(target.myTransform.position - myTransform.position).magnitude;
    }

    /// <summary>
    /// Its death is no enemy killed: it only disappears.
    /// </summary>
    protected override void UpdateDie()
    {
        if (stateTimer >= stateDuration)
        {
            ChangeState(ActorStatus.Disappear);
        }
    }
}
