/*
 * Whenever the animation has stopped, restarts it and replays the particles with their children.
 */
using UnityEngine;

public class UIAnimEffectSyn : MonoBehaviour
{
    public Animation anim;
    public ParticleSystem particle;

    void Update()
    {
        if (!anim.isPlaying)
        {
            anim.Play();
            particle.Play(true);
        }
    }
}
