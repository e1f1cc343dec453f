/*
 * Shows a hero's first skill icon below the hero on screen and greys it out on request. Icons that
 * overlap, as detected by 2D triggers, push apart: the inherited offetAngle steps by 2 each frame
 * while they are within 57.6 units. After they part, the angle steps back toward 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIHeroSkillIcon : UIFollowMainCam
{
	private const float TITLE_NAME_OFFSET_X = 20f;				//武将姓名偏移量
	private const float ICON_OFFSET_Y = -140f;					//小技头像偏移量
	private const int DEPTH_MIN = 20;
	private const int DEPTH_MAX = 80;
	private static int depthNow = DEPTH_MIN;
	
	public UIImageCtrl skillIcon;					//头像
    public GameObject effect;
	/// <summary>
	/// Null after Clear; SetActor fills it.
	/// </summary>
	public ActorAIBase actorFollow;					//跟随的Actor

    public BoxCollider2D box2D;

    bool isTriggered;
    bool isTrigger;
    Collider2D otherCollider;

	protected void Awake()
	{
		
	}
	
	public static bool ReachMaxDepth()
	{
		return depthNow >= DEPTH_MAX;
	}
	
	public static void ResetDepth()
	{
		depthNow = DEPTH_MIN;
	}
	
	public void SetDepth()
	{
	}
	
	public void SetActor(ActorAIBase actor, List<Transform> cantOverUITrans = null)
	{
		if(actor == null)
		{
			return;
		}
		CantOverUITrans = cantOverUITrans;
		actorFollow = actor;
		// The icon comes from skill1 of the actor's skill AI, so the actor needs both set.
		skillIcon.SetImage(actor.skillAI.skill1.skillTemp.iconId);
		SetFollow(actorFollow.transform, 0f, ICON_OFFSET_Y);
		
		gameObject.SetActive(true);
	}
	
	public void SetGray(bool gray)
	{
		if(skillIcon == null)
		{
			return;
		}
		if(skillIcon.uiSprite == null)
		{
			return;
		}
		
		skillIcon.uiSprite.gray = gray;

        if (effect != null)
        {
            // The effect is toggled only on change: it is hidden when greyed and shown again when
            // not.
            if (effect.activeSelf && gray)
            {
                effect.SetActive(false);
            }
            else if (!effect.activeSelf && !gray)
            {
                effect.SetActive(true);
            }
        }
	}
	
	public void Clear()
	{
		actorFollow = null;
		SetFollow(null, 0f, 0f);
		
		gameObject.SetActive(false);
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        // Triggers from colliders without a skill icon are ignored.
        if (other.gameObject.GetComponent<UIHeroSkillIcon>() == null) return;
        otherCollider = other;
        isTrigger = true;
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.GetComponent<UIHeroSkillIcon>() == null) return;
        otherCollider = other;
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.GetComponent<UIHeroSkillIcon>() == null) return;
        // otherCollider is kept, but Update stops pushing once isTrigger is false.
        isTrigger = false;
    }

    void Update()
    {
        if (isTrigger && otherCollider != null)
        {
            float radius = 57.6f;
            if (Vector3.Distance(transform.localPosition, otherCollider.transform.localPosition) < radius)
            {
                // Equal x gives no side to push from, so the other icon is first moved 1 unit
                // right, which makes this one step by -2.
                if (otherCollider.transform.localPosition.x == transform.localPosition.x)
                {
                    otherCollider.transform.localPosition += new Vector3(1f, 0, 0);
                }
                // An icon on the left or at the same x adds 2; one on the right subtracts 2.
                offetAngle += otherCollider.transform.localPosition.x <= transform.localPosition.x ? 2 : -2;
            }
        }
        else if (offetAngle > -2f && offetAngle < 2f)
        {
            // Once within 2 of zero the angle snaps to 0. For example, 5 steps to 3, then 1, then
            // 0.
            isTriggered = false;
            offetAngle = 0f;
        }
        else if (offetAngle > 0f)
        {
            offetAngle -= 2f;
        }
        else if (offetAngle < 0f)
        {
            offetAngle += 2f;
        }
    }
}
