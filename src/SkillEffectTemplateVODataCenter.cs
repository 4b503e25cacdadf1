/*
 * Maps effectId to its SkillEffectTemplateVO row for lookups through the static GetTemplateVO.
 * CreateArray hands the table tool an array of the given length; Init then indexes that array, and
 * Clear empties and nulls the index so the next lookup rebuilds it.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class SkillEffectTemplateVODataCenter : StaticDataCenterBase
{
	
	public SkillEffectTemplateVO[] array;
	
	private static Dictionary<System.Int32,SkillEffectTemplateVO> dict;
		
	public static SkillEffectTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new SkillEffectTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,SkillEffectTemplateVO>();
        }else{
			dict.Clear();
		}
		
		// Duplicate effectIds keep the first row; later ones are reported and left out of the
		// index.
		foreach(SkillEffectTemplateVO element in array){
			if(dict.ContainsKey(element.effectId))
			{
				UnityEngine.Debug.LogError(typeof(SkillEffectTemplateVO).ToString() + " 出现重复的ID " + element.effectId);
			}
			else
			{
				//加入字典中
				dict.Add(element.effectId , element);
			}                
		}
	}
	
	
	public static SkillEffectTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            // A miss returns null either way; must only controls the error log.
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(SkillEffectTemplateVO).ToString());
			
            return null;
		}                
	}
}
