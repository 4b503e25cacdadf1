/*
 * Looks up SkillPvPEffectTemplateVO rows by effectId. The rows live in array, sized by
 * CreateArray, and Init copies them into a static dictionary that GetTemplateVO reads; after Clear
 * the dictionary is null until the next lookup calls Init again.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class SkillPvPEffectTemplateVODataCenter : StaticDataCenterBase
{
	
	public SkillPvPEffectTemplateVO[] array;
	
	private static Dictionary<System.Int32,SkillPvPEffectTemplateVO> dict;
		
	public static SkillPvPEffectTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new SkillPvPEffectTemplateVO[arrayNum];
		return array;
	}
	
	public override void Clear(){
		if(dict != null){
			dict.Clear();
			dict = null;
		}
	}
	
	public override void Init(){
		instance = this;
		if(dict == null){
			dict = new Dictionary<System.Int32,SkillPvPEffectTemplateVO>();
        }else{
			dict.Clear();
		}
		
		// For effectIds 10, 11, 10 the index holds 10 and 11 pointing at the first two rows, and
		// the third row is logged as a duplicate.
		foreach(SkillPvPEffectTemplateVO element in array){
			if(dict.ContainsKey(element.effectId))
			{
				UnityEngine.Debug.LogError(typeof(SkillPvPEffectTemplateVO).ToString() + " 出现重复的ID " + element.effectId);
			}
			else
			{
				//加入字典中
				dict.Add(element.effectId , element);
			}                
		}
	}
	
	
	public static SkillPvPEffectTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(SkillPvPEffectTemplateVO).ToString());
			
            return null;
		}                
	}
}
