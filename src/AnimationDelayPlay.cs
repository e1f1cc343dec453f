/*
 * Counts delayTime down by frame time and, on the first Update where it is zero or less, plays the
 * attached Animation and disables this component so Update stops.
 */
using UnityEngine;

public class AnimationDelayPlay : MonoBehaviour
{
    #region Public Functions

    public float delayTime;

    #endregion


    #region Private Functions

    void Update()
    {
        if (delayTime <= 0)
        {
            Animation a = GetComponent<Animation>();
            a.Play();

            enabled = false;
        }

        delayTime -= Time.deltaTime;
    }

    #endregion
}
