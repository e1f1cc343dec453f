using UnityEngine;

/// <summary>
/// Moves a UI object (moveObject, this object when not set) from where it is, or a given point,
/// to the target's position over duration seconds, then hides it when hideOnEnd is set, calls the
/// callback and sends OnAnimationEnd to this object.
/// </summary>
public class MoveToTargetAnimation : MonoBehaviour
{
    public Transform target;
    public Transform moveObject;
    public float duration = 0.5f;
    public bool hideOnEnd = false;

    private Vector3 fromPos;
    private Vector3 toPos;
    private float timer;
    private bool isPlaying;
    private AnimationPlayEndDelegate callBack;

    public bool IsPlaying
    {
        get { return isPlaying; }
    }

    public void Play()
    {
        Play(null);
    }

    public void Play(AnimationPlayEndDelegate del)
    {
        Transform mover = GetMover();
        Play(mover.position, target != null ? target.position : mover.position, del);
    }

    public void Play(Vector3 from, Vector3 to, AnimationPlayEndDelegate del)
    {
        fromPos = from;
        toPos = to;
        callBack = del;
        timer = 0f;
        isPlaying = true;
        GetMover().gameObject.SetActive(true);
        GetMover().position = from;
    }

    Transform GetMover()
    {
        return moveObject != null ? moveObject : transform;
    }

    void Update()
    {
        if (!isPlaying)
        {
            return;
        }
        timer += Time.deltaTime;
        float t = duration > 0f ? Mathf.Clamp01(timer / duration) : 1f;
        GetMover().position = Vector3.Lerp(fromPos, toPos, t);
        if (t >= 1f)
        {
            isPlaying = false;
            if (hideOnEnd)
            {
                GetMover().gameObject.SetActive(false);
            }
            AnimationPlayEndDelegate del = callBack;
            callBack = null;
            if (del != null)
            {
                del();
            }
            SendMessage("OnAnimationEnd", SendMessageOptions.DontRequireReceiver);
        }
    }
}
