/*
 * Static entry points that look up an effect template by id and check that the requested stage has
 * an asset name. They then take an EffectData from the pool and either replay it or start its
 * first asset load. Placement, flight and release stages go to a world position, while the actor
 * overload binds the effect to one of the actor's attachment points. Preloading requests every
 * named asset of a template and counts each request on the actor.
 */
using UnityEngine;

public class EffectController : MonoBehaviour 
{
    /// <summary>
    /// An id of 0 or a null actor means nothing to preload.
    /// </summary>
    public static void PreloadEffect(ActorAIBase actor, int effectID)
    {
        if (effectID == 0 || actor == null)
            return;

        EffectTemplateVO temp = StaticDataCenter.GetEffectTemplate(effectID);
        if (temp == null)
            return;

        // Each of the five stage assets is requested only if its name is non-empty.
        LoadEffectAsset(actor, temp.release);
        LoadEffectAsset(actor, temp.flight);
        LoadEffectAsset(actor, temp.placement);
        LoadEffectAsset(actor, temp.hitDamage);
        LoadEffectAsset(actor, temp.hitCure);
    }

    public static void LoadEffectAsset(ActorAIBase actor, string assetName)
    {
        if ( string.IsNullOrEmpty(assetName)){
			return;
		}

        // The actor's pending count is raised once per request, matching the EffectLoaded callback
        // handed to the loader.
        actor.effectToLoad++;
        AssetBundleLoader.GetInstance().LoadEffectAsset(assetName, actor.EffectLoaded);
    }

    public static EffectData PlayEffectPlace(int effectID, Vector3 pos, Quaternion rot)
    {
		return PlayEffect(effectID, pos, rot, EffectPlayType.PLACEMENT);
    }
  
    public static EffectData PlayEffectFly(int effectID, Vector3 pos)
    {
		return PlayEffect(effectID, pos, Quaternion.identity, EffectPlayType.FLIGHT);
    }
	
	public static EffectData PlayEffectRelease(int effectID, Vector3 pos)
    {
		return PlayEffect(effectID, pos, Quaternion.identity, EffectPlayType.RELEASE);
    }
	
	/// <summary>
	/// Returns null when the id is 0, the template is missing or the chosen stage has no asset
	/// name; otherwise returns the pooled effect placed under the level's effect root at the given
	/// position and rotation.
	/// </summary>
	private static EffectData PlayEffect(int effectID, Vector3 pos, Quaternion rot, EffectPlayType epType)
    {
        if (effectID == 0 )
            return null;

        EffectTemplateVO temp = StaticDataCenter.GetEffectTemplate(effectID);
        if (temp == null)
            return null;

        if (epType == EffectPlayType.RELEASE) 
		{
            if (string.IsNullOrEmpty(temp.release))
                return null;
		}
        else if (epType == EffectPlayType.FLIGHT) 
		{
            if (string.IsNullOrEmpty(temp.flight))
                return null;
		}
        else if (epType == EffectPlayType.PLACEMENT) 
		{
            if (string.IsNullOrEmpty(temp.placement))
                return null;
		}
        else if (epType == EffectPlayType.HITDAMAGE) 
		{
            if (string.IsNullOrEmpty(temp.hitDamage))
                return null;
		}
        else if (epType == EffectPlayType.HITCURE) 
		{
            if (string.IsNullOrEmpty(temp.hitCure))
                return null;
		}

        EffectData ed = EffectPoolManager.GetEffectData(temp, epType);
        if (ed != null)
        {
            ed.transform.parent = LevelInfo.GetEffectRoot(); ;
            ed.transform.position = pos;
            ed.transform.rotation = rot;
			
			// A pooled effect that already built its model just replays; a new one begins loading
			// in InitEffect and plays once the asset is instantiated.
			if(ed.isCreated){
				ed.PlayEffect();
			}else{
				ed.InitEffect();
			}
        }
		
		return ed;
    }
	
	/// <summary>
	/// Same checks as the positional overload, but SetTransform places the effect on the actor's
	/// bind point and sizes it from the actor.
	/// </summary>
	public static EffectData PlayEffect(int effectID, ActorAIBase actor, EffectPlayType efPoType)
    {
        if (effectID == 0)
            return null;

        EffectTemplateVO temp = StaticDataCenter.GetEffectTemplate(effectID);
        if (temp == null)
            return null;

		if (efPoType == EffectPlayType.RELEASE) {
            if (string.IsNullOrEmpty(temp.release))
                return null;
		}else if (efPoType == EffectPlayType.FLIGHT) {
            if (string.IsNullOrEmpty(temp.flight))
                return null;
		}else if (efPoType == EffectPlayType.PLACEMENT) {
            if (string.IsNullOrEmpty(temp.placement))
                return null;
		}else if (efPoType == EffectPlayType.HITDAMAGE) {
            if (string.IsNullOrEmpty(temp.hitDamage))
                return null;
		}else if (efPoType == EffectPlayType.HITCURE) {
            if (string.IsNullOrEmpty(temp.hitCure))
                return null;
		}

        EffectData ed = EffectPoolManager.GetEffectData(temp, efPoType);
        if (ed != null)
        {
            ed.SetTransform(actor);
			
			if(ed.isCreated){
				ed.PlayEffect();
			}else{
				ed.InitEffect();
			}
        }
        return ed; 
    }
}
