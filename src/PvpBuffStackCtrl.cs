/*
 * A label that follows an actor 350 units above it and shows buff-stack text. SetActor attaches
 * and shows it and ignores a null actor. Clear detaches and hides it.
 */
using UnityEngine;

/// <summary>
/// BuffStack控制
/// </summary>
public class PvpBuffStackCtrl : UIFollowMainCam
{
    private const float BUFFSTACK_OFFSET_Y = 350f;

    public UILabel lblBuffStack = null;
    public ActorAIBase actorFollow = null;

    // 设定
    public void SetActor(ActorAIBase actor,string buffStack)
    {
        if (actor == null)
        {
            return;
        }
        actorFollow = actor;
        if (lblBuffStack != null)
        {
            lblBuffStack.text = buffStack;
        }
        SetFollow(actorFollow.transform, 0, BUFFSTACK_OFFSET_Y);
        gameObject.SetActive(true);
    }

    public void Clear()
    {
        actorFollow = null;
        SetFollow(null, 0, 0);
        gameObject.SetActive(false);
    }
}
