using UnityEngine;

/// <summary>
/// A side's god beast in a PVP battle: it stands on its tower mark facing the other side, plays
/// its birth when the battle's born phase starts, then waits in its fighting idle. It does not
/// fight; it is loaded, re-initialised each round and released by LevelManagerPVP like the heroes.
/// </summary>
public class PvpPetAI : ActorAIBase
{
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

    public override void StartBorn()
    {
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
        }
    }
}
