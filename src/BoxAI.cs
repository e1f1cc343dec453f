/*
 * Drives a clickable scene box through a timed lifecycle. Init loads its template and asset,
 * InitAtt starts it in Born, and the birth animation leads to Idle, which lasts until the template
 * lifetime runs out. A click while idle moves it to Die, which stops the waiting effect, shows the
 * score, hands the box to the level manager and goes straight on to Disappear. There it fades and
 * is destroyed through the box manager.
 */
using UnityEngine;

public class BoxAI : ActorAIBase
{
    public BoxMark boxMark;
    public SceneBoxTemplateVO boxTemp;
    private EffectData awaitEffectData;

    public void Init(int id)
    {
        InitData(id);
        if (boxTemp != null)
            LoadActorAsset(boxTemp.resID); 
    }

    protected override void InitData(int boxID)
    {
        base.InitData(boxID);
        boxTemp = SceneBoxTemplateVODataCenter.GetTemplateVO(boxID, true);

        actorInfoBackUp.name = actorInfo.name = boxTemp.assetName;
        actorInfoBackUp.myId = actorInfo.myId = boxTemp.boxID;
        // A box is a one-hp, motionless actor in the box camp; the backup copy gets the same
        // values.
        actorInfoBackUp.curHp = actorInfoBackUp.maxHp = actorInfo.curHp = actorInfo.maxHp = 1;
        actorInfoBackUp.camp = actorInfo.camp = CampType.BoxBegin;
        actorInfoBackUp.moveSpeed = actorInfo.moveSpeed = 0;
        SphereCollider col = GetComponent<SphereCollider>();
        if (col == null)
        {
            col = gameObject.AddComponent<SphereCollider>();
            // Only a newly added collider gets this default radius; one already on the prefab
            // keeps its own.
            col.radius = 250;
        }
        actorHeight = 150;
    }

    protected override void InitAtt()
    {
        canUpdate = false;
        ChangeState(ActorStatus.Born);
        base.InitAtt();
    }

    protected override void EnterBorn()
    {
        base.EnterBorn();
        birthTime = Time.time;

        EffectController.PlayEffect(boxTemp.bornEffect, this, EffectPlayType.RELEASE);
        stateDuration = actorAnim.PlayAni(AniType.ChuSheng01, 1.0f);
    }

    protected override void UpdateBorn()
    {
        if (stateTimer >= stateDuration)
            ChangeState(ActorStatus.Idle);
    }

    protected override void EnterIdle()
    {
        awaitEffectData = EffectController.PlayEffect(boxTemp.awaitEffect, this, EffectPlayType.RELEASE);
        actorAnim.PlayAni(AniType.ZhanDouDaiJi01, 1.0f);

        // Lifetime is in milliseconds and counts from birth, so the born animation eats into it: a
        // lifetime of 10000 with a 2 s birth leaves 8 s of idle.
        stateDuration = boxTemp.lifetime / 1000f - (Time.time - birthTime);
    }

    protected override void UpdateIdle()
    {
        if (stateTimer >= stateDuration)
        {
            stateTimer = 0;
            actorInfo.curHp = 0;
            ChangeState(ActorStatus.Disappear);//最大存在时限
        }
    }

    public void OnMouseClickEvent()
    {
        // Clicks count only before any state is set or while idle, so once the box has moved on to
        // Die or Disappear further clicks are ignored.
        if (curState == default(ActorStatus) || curState == ActorStatus.Idle)
        {
            ChangeState(ActorStatus.Die);
        }
    }

    protected override void EnterDie()
    {
        base.EnterDie();

        actorInfo.curHp = 0;

        if (awaitEffectData != null)
        {
            awaitEffectData.Stop();
            awaitEffectData = null;
        }

        EffectController.PlayEffect(boxTemp.clickEffect, this, EffectPlayType.RELEASE);

        BattleTipsMgr.instance.ShowScore(myTransform.position + damageTipOffset, boxTemp.value);
        LevelManagerBattle.instance.ObtainBox(this);
        Clear();
        ChangeState(ActorStatus.Disappear);
    }

    protected override void UpdateDie()
    {
        if (stateTimer > stateDuration)
        {
            ChangeState(ActorStatus.Disappear);
        }
    }

    protected override void EnterDisappear()
    {
        stateDuration = 0;
        if (shadow != null)
            shadow.SetActive(false);
    }

    protected override void UpdateDisappear()
    {
        SetAlpha((stateDuration - stateTimer) / stateDuration);

        if (stateTimer > stateDuration)
            LevelManagerBattle.instance.boxManager.DestroyBox(this, true);
    }
}
