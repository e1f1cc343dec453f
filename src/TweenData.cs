/*
 * Describes one step of a tween sequence: a target object, a duration and a Begin that starts it.
 * The rotation and position steps start NGUI tweens toward a target. The function step calls its
 * delegate at once, and its duration serves only for spacing the steps in TweenArray.
 */
using UnityEngine;

public abstract class TweenData
{
    public GameObject go;
    public float duration;
    public abstract void Begin();
}

//快速实例化data
public class TweenRotationData : TweenData
{
    public Quaternion rot;

    public TweenRotationData(GameObject go, float duration, Quaternion rot)
    {
        this.go = go;
        this.duration = duration;
        this.rot = rot;
    }

    public override void Begin()
    {
        TweenRotation.Begin(go, duration, rot);
    }
}

public class TweenPositionData : TweenData
{
    public Vector3 desPos;

    public TweenPositionData(GameObject go, float duration, Vector3 positon)
    {
        this.go = go;
        this.duration = duration;
        this.desPos = positon;
    }

    public override void Begin()
    {
        TweenPosition.Begin(go, duration, desPos);
    }
}

public class TweenFunctionData : TweenData
{
    public TweenFunction.handlefunc func;

    public TweenFunctionData(GameObject go, float duration, TweenFunction.handlefunc func)
    {
        this.go = go;
        this.duration = duration;
        this.func = func;
    }

    public override void Begin()
    {
        func();
    }
}
