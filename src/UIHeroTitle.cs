/*
 * Keeps a hero's name in a frame above the hero at its actorHeight. A static depth counter, shared
 * by all titles and restarted with ResetDepth, stacks each newly placed title over earlier ones.
 */
using UnityEngine;

public class UIHeroTitle : UIFollowMainCam
{
	private const float TITLE_NAME_OFFSET_X = 20f;				//武将姓名偏移量
	private const float TITLE_OFFSET_Y = 350f;					//武将头顶UI偏移量
	private const int DEPTH_MIN = 20;
	private const int DEPTH_MAX = 80;
	private static int depthNow = DEPTH_MIN;
	
	public UISprite spriteFrame;					//UI背景框
	public UISprite spriteStar;						//星级
	public UILabel labelStarNum;					//升星数量
	public UILabel labelName;						//姓名
	public ActorAIBase actorFollow;					//跟随的Actor
	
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
		// Takes two counter values, e.g. 20 for the frame and 21 for the name, leaving 22, so the
		// name draws over its frame. Thirty calls reach DEPTH_MAX 80.
		spriteFrame.depth = depthNow++;
		labelName.depth = depthNow++;
	}
	
	public void SetActor(ActorAIBase actor, int stars, int grade)
	{
        if (actor == null)
            return;

		actorFollow = actor;
        SetDepth();
		labelName.text = actor.actorInfo.name;

        SetFollow(actorFollow.transform, 0f, actorFollow.actorHeight);

		gameObject.SetActive(true);
	}
	
	public void Clear()
	{
		actorFollow = null;
		SetFollow(null, 0f, 0f);
		
		gameObject.SetActive(false);
	}

}
