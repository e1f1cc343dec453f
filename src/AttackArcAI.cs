/*
 * Flies a projectile along a curved path to a target actor, pitching its heading by up to 60
 * degrees in proportion to the remaining share of the distance, and re-aims if the target moves.
 * InitAI refuses a null target. Move, called each frame from the base Update, returns false once
 * the projectile has settled on a target point it can stop at.
 */
using UnityEngine;

public class AttackArcAI : AttackAIBase
{

    /// <summary>
    /// Sign of the pitch: 1 arcs upward on the way out, and -1 flips the tilt for the homing phase.
    /// </summary>
    private int aspect;

	// Use this for initialization
    public override bool InitAI(ActorAIBase attackFrom, EffectData effect, ActorAIBase attackTo, SkillEffectAI seAI)
    {
        if (attackTo == null)
        {
            return false;
        }

        base.InitAI(attackFrom, effect, attackTo, seAI);

        aspect = 1;
        return true;
	}

    public override bool Move()
    {
        if (aspect > 0)
        {
            // Within 10 units (squared 100), the projectile snaps to posTo. If the target is alive
            // and more than 5 units away, posTo becomes the target's position, and aspect stays 1
            // only when that point is nearer the start than the original distance.
            if (Vector3.SqrMagnitude(myTransform.position - posTo) < 100)
            {
                myTransform.position = posTo;
                if (actorTo != null && actorTo.IsAvaliable() && Vector3.SqrMagnitude(myTransform.position - actorTo.transform.position) > 25)
                {
                    posTo = actorTo.transform.position;
                    float dis = Vector3.Distance(posFrom, posTo);
                    aspect = (dis < totalDistance) ? 1 : -1;
                }
                else
                {
                    return false;
                }
            }
        }
        else
        {
            if (actorTo != null && actorTo.IsAvaliable())
            {
                posTo = actorTo.transform.position;
            }
            // totalDistance is recomputed from the current position, so currDis/totalDistance is 1
            // and the tilt stays at the full 60 degrees in the flipped direction.
            totalDistance = Vector3.Distance(myTransform.position, posTo);
            if (Vector3.SqrMagnitude(myTransform.position - posTo) < 100)
            {
                myTransform.position = posTo;
                return false;
            }
                
        }

        Vector3 linePos = posTo - myTransform.position;
        float currDis = Vector3.Magnitude(linePos);
        // Example: 300 units left of a 600 total with aspect 1 gives a 30 degree upward pitch.
        float degree = Mathf.Min(1,currDis / totalDistance) * aspect * 60;

        myTransform.rotation = Quaternion.LookRotation(linePos) * Quaternion.Euler(-degree, 0, 0);
        // The step is capped at the remaining distance so the projectile does not overshoot the
        // target point.
        myTransform.Translate(Vector3.forward * Mathf.Min(moveSpeed * Time.deltaTime, currDis));

        return true;
    }
}
