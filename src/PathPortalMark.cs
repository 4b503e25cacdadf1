/*
 * Plays a persistent effect at the portal's position when it starts. The effect is taken out of
 * the pool's in-use tracking, parented to the portal, and released when the portal is destroyed.
 * ShowEffect plays two one-off effects at the position recorded in Start, so it relies on Start
 * having run first.
 */
using UnityEngine;
using GameResource;

public class PathPortalMark : MonoBehaviour {
    private Vector3 myPos;
    private EffectData effect1Always;
    
	void Start () 
    {
        myPos = transform.position;
        effect1Always = EffectController.PlayEffectRelease(70051, myPos);
        EffectPoolManager.RemoveFromUse(effect1Always);
        effect1Always.transform.parent = transform;
	}

    void OnDestroy()
    {
        if (effect1Always != null)
        {
            effect1Always.Release();
            effect1Always = null;
        }
    }

    public void ShowEffect()
    {
        // These timed effects are not kept, and are left to release themselves.
        EffectController.PlayEffectRelease(70052, myPos);
        EffectController.PlayEffectRelease(70053, myPos);
    }
}
