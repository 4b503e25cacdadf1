/*
 * Wraps one pooled visual effect. It loads the asset for its play stage, instantiates it as a
 * child model, plays or stops its particle systems, and returns itself to EffectPoolManager on
 * release. First use runs InitEffect, then the loader callback InstanceEffect, then PlayEffect;
 * later uses skip loading because isCreated stays set. Playback schedules Stop after the
 * template's length, and Stop cancels pending invokes, clears particles and recycles. The same
 * object can launch a bullet by adding or swapping an AttackAIBase component on its model.
 */
using UnityEngine;

public class EffectData : MonoBehaviour
{
    //特效的生命现在不由Unity的音频和动画等组件驱动了，但是保留动画组件给动画师调试用
    public EffectTemplateVO effectTemp;
	/// <summary>
	/// Stage of the template this instance plays; together with the effect id it forms the pool
	/// key, so it is fixed when the pool creates the object.
	/// </summary>
	public EffectPlayType playType;
	/// <summary>
	/// Scale factor for particles, set from actor size in SetTransform and applied on each
	/// PlayEffect.
	/// </summary>
	public float size = 1;
	/// <summary>
	/// Pool key from EffectPoolManager: the play type shifted into the high bits plus the effect
	/// id.
	/// </summary>
	public int key;
	
	/// <summary>
	/// Asset name handed back to the loader when its reference count is dropped.
	/// </summary>
	private string resName = string.Empty;
    /// <summary>
    /// Runs once the model is instantiated while the object is active; InitEffect sets it to
    /// PlayEffect.
    /// </summary>
    private GetEffectObjectHandler handler;
    /// <summary>
    /// Instantiated effect model parented under this object; null until the asset loads.
    /// </summary>
    private GameObject			resObject;

	/// <summary>
	/// Particle system on the model's root, if any; when absent, child systems are handled one by
	/// one.
	/// </summary>
	private ParticleSystem 		particleSystemRoot;
	public  ParticleSize 		particleSize;
	
	/// <summary>
	/// Set once the model is instantiated, telling callers to replay rather than reload.
	/// </summary>
	public bool isCreated;

    public AttackAIBase attackAI;

    /// <summary>
    /// Actor attachment point chosen in SetTransform from the play type and template binding.
    /// </summary>
    public EffectPoint pointType;

    /// <summary>
    /// Transform of that point, reused by Ejection so a bullet starts where the effect was bound.
    /// </summary>
    public Transform transFollow;

	public const float ACTOR_STANDARD_SIZE = 50;	//特效由于是MAYA制作，特效的标准大小为OGRE默认作为是人体正常形象,人体正常形象的碰撞体大小为50

    void OnDestroy()
    {
        UnloadEffectRes();
    }

    /// <summary>
    /// 释放当前特效加载的资源
    /// </summary> 
	public void UnloadEffectRes()
    {
        // Acts once per loaded model, since resObject is cleared before the loader's count is
        // dropped.
        if (resObject != null)
        {
			resObject = null;
            //清理资源的引用，注意Unload==true使用时注意场景中不能再有对独一资源的引用，否则就出现了资源释放错误的情况。
            AssetBundleLoader.GetInstance().RemoveAssetRefCount(resName, true);
        }
    }
	
	public void Destroy(){
		Destroy(gameObject);
	}
	
	public void Stop(){
		// An inactive effect has already been released into the pool, so returning here keeps it
		// from being queued twice.
		if(gameObject.activeSelf == false) {
			return;
		}
		// CancelInvoke drops the timed Stop so it cannot fire after the effect is reused.
		CancelInvoke();
        StopPartical();
		TDDebug.LogEffect("EffectData:Stop "+name+" Time="+Time.time);
		Release();
	}

    //释放当前特效
    public void Release()
    {	
		// Effects moved onto the CastSkillPlayer layer go back to the Effect layer, children
		// included, before pooling, so the next use starts on the normal layer.
		if(gameObject.layer == LayerMask.NameToLayer("CastSkillPlayer")){
			MUtils.SetAllChildLayer(transform, LayerMask.NameToLayer("Effect"));
		}
		gameObject.SetActive(false);

        EffectPoolManager.RecycleEffect(this);
    }
	
	public int GetEffectId(){
		return effectTemp.effectID;
	}
	
	/// <summary>
	/// 播放Animation动画
	/// </summary>
	public void PlayAni(AniType aniID){
		// The timed Stop is scheduled even when no Animation is found in the parents; a clip plays
		// only if one exists under the enum's name.
		InvokeStop();

		Animation ani = GetComponentInParent<Animation>();
		if(ani == null){
			return;
		}
		
		AnimationClip clip = ani.GetClip(aniID.ToString());
		if(clip != null){
			ani.Play(aniID.ToString());
		}
	}
	
	//实例化aosset对象
	private void InstanceEffect(string assetName){
        // resName is recorded before any check so UnloadEffectRes can later release the same name.
        resName = assetName;		

        if (assetName == null)
        {
            Release();
            return;
        }
		
		// An asset missing from the loader's cache leaves isCreated false, so nothing plays now
		// and the next use loads again.
		if(AssetBundleLoader.assets.ContainsKey(assetName)){
			Object theAsset = AssetBundleLoader.assets[assetName];

            resObject = Instantiate(theAsset, transform.position, transform.rotation) as GameObject;
            
			// A failed instantiate is logged and also leaves isCreated false.
			if (resObject == null)
			{
				Debug.LogError("InstanceEffect Error: " + assetName);
				return;
			}
			particleSystemRoot = resObject.GetComponent<ParticleSystem>();
			// Parenting keeps the model following this object and lets SetActive on this object
			// hide it.
			resObject.transform.parent = transform;		//不用赋编辑器里预设的属性，用代码里自生属性
			
			//坐骑的特效不需要重设大小
			if(effectTemp.canResize == 1){
				GetParticleSize();
			}
			isCreated = true;
            // If the effect was released while its asset loaded, it stays inactive and nothing
            // plays; otherwise the handler plays it, or with no handler it goes straight back to
            // the pool.
            if (gameObject.activeSelf)
            {
                if (handler != null)
                {
                    handler();
                }
                else
                {
                    Release();
                }
            }
		}
	}
	
	public void GetParticleSize(){
		if(resObject == null){
			return;
		}
		
		// Reuses a ParticleSize already on the model or adds one, so Resize always has a target.
		particleSize = resObject.GetComponent<ParticleSize>();
		if (particleSize == null)
		{
			particleSize = resObject.AddComponent<ParticleSize>();
		}
	}
	
	public void PlayEffect(){	
		TDDebug.LogEffect("EffectData:Play "+name+" Time="+Time.time);
		// Activates, schedules the timed Stop, rescales particles by size and restarts them.
		gameObject.SetActive(true);
		InvokeStop();

		if (particleSize != null)
		{
			particleSize.Resize(size, false);
		}
		PlayPartical();
	}
	
	private void PlayPartical()
    {			
        // Stopping and then playing with children included restarts the whole system from its
        // beginning instead of continuing it.
        if (particleSystemRoot != null)
        {
            particleSystemRoot.Stop(true);
            particleSystemRoot.Play(true);
        }
        else
        {
            if (resObject != null)
            {
                ParticleSystem[] particles = resObject.gameObject.GetComponentsInChildren<ParticleSystem>();
                for (int i = 0; i < particles.Length; i++)
                {
                    particles[i].Stop();
                    particles[i].Play();
                }
            }
        }
	}
	
	private void StopPartical()
    {
        if (particleSystemRoot != null)
        {
            particleSystemRoot.Stop(true);
            // Clearing removes live particles so a recycled instance shows nothing left over when
            // it next plays.
            particleSystemRoot.Clear(true);
        }
        else
        {
            if (resObject != null)
            {
                ParticleSystem[] particles = resObject.gameObject.GetComponentsInChildren<ParticleSystem>();
                for (int i = 0; i < particles.Length; i++)
                {
                    particles[i].Stop();
                    particles[i].Clear();
                }
            }
        }
	}
	
	private void InvokeStop(){
		// A missing template or a totalLen of 0 or less schedules nothing, so the effect lasts
		// until something calls Stop; otherwise totalLen goes through StaticDataCenter.GetTime to
		// give the delay.
		if(effectTemp == null || effectTemp.totalLen <= 0){
			return;
		}
		Invoke("Stop", StaticDataCenter.GetTime(effectTemp.totalLen));
	}

    public void InitEffect()
    {
        // PlayEffect runs from InstanceEffect, because the asset can finish loading later than
        // this call.
        handler = PlayEffect;
		gameObject.SetActive(true);

        // Each stage loads its own asset name; an empty name is logged and no load starts.
        switch (playType)
        {
            case EffectPlayType.RELEASE:
                {
                    if (string.IsNullOrEmpty(effectTemp.release))
                    {
                        Debug.Log("EffectTemplateVO(" + effectTemp.effectID + "): effectData.release is null!");
                        return;
                    }

                    AssetBundleLoader.GetInstance().LoadEffectAsset(effectTemp.release, InstanceEffect);
                    break;
                }
            case EffectPlayType.FLIGHT:
                {
                    if (string.IsNullOrEmpty(effectTemp.flight))
                    {
                        Debug.Log("EffectTemplateVO(" + effectTemp.effectID + "): effectData.flight is null!");
                        return;
                    }

                    AssetBundleLoader.GetInstance().LoadEffectAsset(effectTemp.flight, InstanceEffect);
                    break;
                }
            case EffectPlayType.PLACEMENT:
                {
                    if (string.IsNullOrEmpty(effectTemp.placement))
                    {
                        Debug.Log("EffectTemplateVO(" + effectTemp.effectID + "): effectData.placement is null!");
                        return;
                    }

                    AssetBundleLoader.GetInstance().LoadEffectAsset(effectTemp.placement, InstanceEffect);
                    break;
                }
            case EffectPlayType.HITDAMAGE:
                {
                    if (string.IsNullOrEmpty(effectTemp.hitDamage))
                    {
                        Debug.Log("EffectTemplateVO(" + effectTemp.effectID + "): effectData.hit is null!");
                        return;
                    }

                    AssetBundleLoader.GetInstance().LoadEffectAsset(effectTemp.hitDamage, InstanceEffect);
                    break;
                }
            case EffectPlayType.HITCURE:
                {
                    if (string.IsNullOrEmpty(effectTemp.hitCure))
                    {
                        Debug.Log("EffectTemplateVO(" + effectTemp.effectID + "): effectData.hit is null!");
                        return;
                    }

                    AssetBundleLoader.GetInstance().LoadEffectAsset(effectTemp.hitCure, InstanceEffect);
                    break;
                }
        }
    }

    public void SetTransform(ActorAIBase actor)
    {
        // Hit effects bind to Du, release and flight use the template's named binding, and
        // anything else goes to Ground; Enum.Parse throws when that name is not an EffectPoint
        // member.
        if ( playType == EffectPlayType.HITDAMAGE || playType == EffectPlayType.HITCURE)
        {
            pointType = EffectPoint.Du;
        }
        else if (playType == EffectPlayType.RELEASE)
        {
            pointType = (EffectPoint)(int)(System.Enum.Parse(typeof(EffectPoint), effectTemp.bindRelease));
        }
        else if (playType == EffectPlayType.FLIGHT)
        {
            pointType = (EffectPoint)(int)(System.Enum.Parse(typeof(EffectPoint), effectTemp.bindFlight));
        }
        else
        {
            pointType = EffectPoint.Ground;
        }
		
		transFollow = actor.GetPoint(pointType);

        // Ground, JiaoG and hit effects stay in the level's effect root at the point's position,
        // turned only by the actor's yaw. Others are parented to the point so they follow it, with
        // Tou kept unrotated and the rest copying the point's yaw.
        if (pointType == EffectPoint.Ground || pointType == EffectPoint.JiaoG || playType == EffectPlayType.HITDAMAGE || playType == EffectPlayType.HITCURE)
		{
			transform.parent = LevelInfo.GetEffectRoot();
            transform.position = transFollow.position;
            transform.rotation = Quaternion.Euler(0, actor.transform.rotation.eulerAngles.y, 0);
		}
        else
        {
            transform.parent = transFollow;
            transform.position = transFollow.position;
            if (pointType == EffectPoint.Tou) transform.rotation = Quaternion.identity;
            else transform.rotation = Quaternion.Euler(0, transFollow.rotation.eulerAngles.y, 0);
        }
		// Size follows the actor: an actorSize of 100 gives 100 / 50 = 2.
		size = actor.actorSize/ACTOR_STANDARD_SIZE;
    }

    //特效弹出
    public void Ejection()
    {
        // Detaches a bound effect into the effect root at its bind point's current position with
        // unit scale, so a bullet starts where the effect was shown and then moves freely.
        if (transFollow != null)
        {
            transform.position = transFollow.position;
        }
        transform.parent = LevelInfo.GetEffectRoot();
        transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Picks a flight AI from the skill's special effect, straight line by default, then sets its
    /// speed, detaches and starts it; returns null when no bullet flies.
    /// </summary>
    public AttackAIBase ShootBullet(ActorAIBase actorFrom, ActorAIBase attackTo, SkillEffectAI skillEffectAI = null)
    {
        if (resObject == null)
        {
            Debug.LogError(actorFrom.actorInfo.name + " ShootBullet has no resObject: " + name);
            attackAI = null;
        }
        else
        {
            if (skillEffectAI != null)
            {
                switch ((SkillSpecialEffect)skillEffectAI.skillEffectTempVO.specialEffect)
                {
                    case SkillSpecialEffect.Follow:
                        attackAI = GetAttackAI<AttackFollowAI>();
                        GetParticleSize();
                        break;
                    case SkillSpecialEffect.Bounce:
                        attackAI = GetAttackAI<AttackBounceAI>();
                        break;
                    case SkillSpecialEffect.ChainLightning:
                        attackAI = GetAttackAI<AttackLightningChainAI>();
                        break;
                    case SkillSpecialEffect.Ground:
                        attackAI = GetAttackAI<AttackGround>();
                        break;
                    default:
                        attackAI = GetAttackAI<AttackLineAI>();
                        break;
                }
            }
            else
            {
                attackAI = GetAttackAI<AttackLineAI>();
            }
        }

        // Without a model no bullet flies, so the target, if any, takes attack or skill damage at
        // once instead of the hit being lost.
        if (attackAI == null)
        {
            if ( attackTo != null){
				if(skillEffectAI == null){
          		  attackTo.CalculateAttackDamage(actorFrom, effectTemp.effectID);
				}else{
					attackTo.CalculateSkillDamage(actorFrom, skillEffectAI);
				}
			}
            return null;
        }
		
		attackAI.SetMoveSpeed(effectTemp.flySpeed);
        Ejection();

        //弹出和飞行过程中统一显示。
        gameObject.SetActive(true);

        // A false InitAI, such as for a null target, means no flight, so Stop recycles the effect.
        if (attackAI.InitAI(actorFrom, this, attackTo, skillEffectAI))
        {
            return attackAI;
        }
        else//若AI初始化失败，则释放特效
        {
            Stop();
			return null;
        }
    }
	
	
	public AttackAIBase ShootBulletPVP(PvpActorAI actorFrom, PvpActorAI attackTo)
	{
		if (resObject == null){
			Debug.LogError("ShootBullet has no resObject: " +  name);
			attackAI = null;
		}
		else{
			// The PvpAttackAI on the pooled instance is reused through GetAttackAI.
			attackAI = GetAttackAI<PvpAttackAI>();
		}
		
		
		// With no model the shooter is shown a damage of 0 and no bullet is returned.
		if (attackAI == null){
			if (actorFrom != null)
				actorFrom.ShowAttackDamage(0);
			return null;
		}
		
		attackAI.SetMoveSpeed(effectTemp.flySpeed);
		Ejection();

		//弹出和飞行过程中统一显示。
		gameObject.SetActive(true);

        if (attackAI.InitAI(actorFrom, this, attackTo, null))
		{
			return attackAI;
		}
		else //若AI初始化失败，则释放特效
		{
			Stop();
			return null;
		}
	}	
	
	// 查找组件，如果没找到或类型不符就添加一个
    public AttackAIBase GetAttackAI<T>() where T:AttackAIBase
    {
        // A pooled model may still carry an AI from a previous shot; it is kept only when its
        // exact type is T, and otherwise destroyed and replaced.
        attackAI = resObject.GetComponent<AttackAIBase>();
		
        if (attackAI == null)
        {
            attackAI = resObject.AddComponent<T>() as AttackAIBase;
			return attackAI;
        }
        if (attackAI.GetType() == typeof(T))
        {
            return attackAI;
        }
        // Unity removes the old component at the end of the frame, so the model briefly holds
        // both.
        Destroy(attackAI);
        attackAI = resObject.AddComponent<T>() as AttackAIBase;
        return attackAI;
    }
}
