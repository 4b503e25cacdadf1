using UnityEngine;
using GameResource;

public class PathPortalMark : MonoBehaviour {
    private Vector3 myPos;
    private EffectData effect1Always;
    private EffectData effect2Awhile;
    
	void Start () 
    {
        myPos = transform.position;
        effect1Always = EffectController.PlayEffectRelease(70051, myPos);
        // Taken out of the pool's use tracking so it stays with this portal and is released in
        // OnDestroy.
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
        if (effect2Awhile != null)
        {
            effect2Awhile.Release();
            effect2Awhile = null;
        }
    }

    public void ShowEffect()
    {
        if (effect2Awhile == null)
        {
            effect2Awhile = EffectController.PlayEffectRelease(70052, myPos);
        }
        else
        {
 	       effect2Awhile.PlayEffect();
        }
       
        // This one-shot effect is not kept, and is left to release itself.
        EffectController.PlayEffectRelease(70053, myPos);
    }
}
