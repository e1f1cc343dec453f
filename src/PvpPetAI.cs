using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A side's god beast in a PVP battle: it stands on its tower mark facing the other side, plays
/// its birth when the battle's born phase starts, then waits in its fighting idle. Its birth's end
/// gives its side the first round's mana and buffs, and once every pet born has ended its birth the
/// round starts. It does not fight; it is loaded, re-initialised each round and released by
/// LevelManagerPVP like the heroes.
/// </summary>
public class PvpPetAI : ActorAIBase
{
    /// <summary>The pets whose birth has started (AllPetBorn starts every loaded pet's at once).</summary>
    static readonly List<PvpPetAI> bornPets = new List<PvpPetAI>();

    public RolePet thisRolePet;
    public Vector3 thisStandPos;
    public PetTemplateVO petTemp;

    public void Init(bool me, RolePet rolePet, Vector3 standPos)
    {
        thisRolePet = rolePet;
        thisStandPos = standPos;
        petTemp = PetTemplateVODataCenter.GetTemplateVO(rolePet.petId, true);
        if (petTemp == null)
        {
            Debug.LogError("PvpPetAI.Init Error: PetTemplateVO is null for ID=" + rolePet.petId);
            return;
        }

        isCampHero = me;
        gameObject.SetActive(true);
        myTransform.position = thisStandPos;
        myTransform.rotation = Quaternion.LookRotation(isCampHero ? Vector3.right : Vector3.left);

        InitData(rolePet.petId);
        actorInfoBackUp.name = actorInfo.name = petTemp.sacredName;
        actorInfoBackUp.myId = actorInfo.myId = petTemp.ID;
        LoadActorAsset(petTemp.model);
    }

    /// <summary>
    /// Like the PVP heroes, only the timer and the states run: the pet casts no skills.
    /// </summary>
    protected override void Update()
    {
        if (canUpdate)
        {
            UpdateTimer();
            UpdateState();
        }
    }

    public override void StartBorn()
    {
        if (!bornPets.Contains(this))
        {
            bornPets.Add(this);
        }
        ChangeState(ActorStatus.Born);
    }

    protected override void EnterBorn()
    {
        stateDuration = actorAnim.PlayAni(AniType.ChuSheng01, 1f);
    }

    protected override void UpdateBorn()
    {
        if (stateTimer >= stateDuration)
        {
            ChangeState(ActorStatus.Idle);
            LevelManagerPVP.instance.PetBuff(isCampHero);
            // A pet re-initialised or released meanwhile is no longer in its birth either.
            if (!bornPets.Exists(p => p != null && p.curState == ActorStatus.Born))
            {
                bornPets.Clear();
                LevelManagerPVP.instance.PetBornOver();
            }
        }
    }
}
