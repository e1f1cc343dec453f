using UnityEngine;

/// <summary>
/// Plays an actor model's animation clips by AniType (the clip of that name on the model's
/// Animation). Each Play call returns how long the clip runs at the given speed, which the
/// actor's state machine waits out; a model without the clip returns 0, so the state moves on
/// at its next update.
/// </summary>
public class AnimationController : MonoBehaviour
{
    public Animation myAnimation;
    private AnimationState curState;
    private float pausedSpeed = 1f;
    private bool isPaused;

    void Awake()
    {
        FindAnimation();
    }

    Animation FindAnimation()
    {
        if (myAnimation == null)
        {
            myAnimation = GetComponentInChildren<Animation>();
        }
        return myAnimation;
    }

    /// <summary>
    /// Whether the model has an Animation to play clips on.
    /// </summary>
    public bool HasAnimCore()
    {
        return FindAnimation() != null;
    }

    public bool HasAnim(string aniName)
    {
        return FindAnimation() != null && myAnimation[aniName] != null;
    }

    /// <summary>
    /// Plays the clip at speed (1 the clip's own speed) and returns its length in seconds at that
    /// speed.
    /// </summary>
    public float PlayAni(AniType type, float speed = 1f)
    {
        return Play(type.ToString(), speed, false);
    }

    public float CrossFadeAni(AniType type, float speed = 1f)
    {
        return Play(type.ToString(), speed, true);
    }

    /// <summary>
    /// Plays the clip stretched or shortened to last time seconds (an attack within its
    /// cooldown, for one); returns time, or 0 when the clip is missing.
    /// </summary>
    public float PlayAniInTime(AniType type, float time)
    {
        float length = GetLength(type.ToString());
        if (length <= 0f || time <= 0f)
        {
            return Play(type.ToString(), 1f, false);
        }
        Play(type.ToString(), length / time, false);
        return time;
    }

    /// <summary>
    /// Plays the clip at its own speed for time seconds (a looping clip over a portal's jump).
    /// </summary>
    public float PlayAniWithTime(AniType type, float time)
    {
        Play(type.ToString(), 1f, false);
        return time;
    }

    /// <summary>
    /// A skill in three parts has the clips "Name_a", "Name_b" and "Name_c".
    /// </summary>
    public bool HasAniABC(AniType type)
    {
        return HasAnim(type + "_a");
    }

    public float PlayAniABC(AniType type, char part)
    {
        return Play(type + "_" + part, 1f, false);
    }

    public void PauseAnimation()
    {
        if (!isPaused && curState != null)
        {
            pausedSpeed = curState.speed;
            curState.speed = 0f;
        }
        isPaused = true;
    }

    public void ResumeAnimation()
    {
        if (isPaused && curState != null)
        {
            curState.speed = pausedSpeed;
        }
        isPaused = false;
    }

    public void Release()
    {
        if (myAnimation != null)
        {
            myAnimation.Stop();
        }
        curState = null;
        isPaused = false;
        myAnimation = null;
    }

    float GetLength(string aniName)
    {
        if (FindAnimation() == null)
        {
            return 0f;
        }
        AnimationState state = myAnimation[aniName];
        return state != null ? state.length : 0f;
    }

    float Play(string aniName, float speed, bool crossFade)
    {
        if (FindAnimation() == null)
        {
            return 0f;
        }
        AnimationState state = myAnimation[aniName];
        if (state == null)
        {
            return 0f;
        }
        if (speed <= 0f)
        {
            speed = 1f;
        }
        state.speed = isPaused ? 0f : speed;
        pausedSpeed = speed;
        curState = state;
        if (crossFade)
        {
            myAnimation.CrossFade(aniName, 0.2f);
        }
        else
        {
            myAnimation.Stop();
            myAnimation.Play(aniName);
        }
        return state.length / speed;
    }
}
