/*
 * Counts delayTime down each frame and, once it reaches zero or below, plays the attached
 * Animation and disables itself.
 */
using UnityEngine;

public class AnimationDelayPlay : MonoBehaviour
{

    public float delayTime;

    private void Update()
    {
        if (delayTime <= 0)
        {
            Animation animation = GetComponent<Animation>();
            animation.Play();
            enabled = false;
        }

        delayTime -= Time.deltaTime;
    }
}
