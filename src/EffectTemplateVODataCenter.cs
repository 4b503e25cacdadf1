/*
 * Indexes the rows returned by CreateArray by their effectID rather than an ID field. Init fills a
 * static dictionary from them, and GetTemplateVO looks rows up in it. Clear drops the dictionary,
 * which makes the next lookup call Init again.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class EffectTemplateVODataCenter : StaticDataCenterBase
{
	
	public EffectTemplateVO[] array;
	
	private static Dictionary<System.Int32,EffectTemplateVO> dict;
		
	public static EffectTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new EffectTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,EffectTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(EffectTemplateVO element in array){
			if(dict.ContainsKey(element.effectID))
			{
				UnityEngine.Debug.LogError(typeof(EffectTemplateVO).ToString() + " 出现重复的ID " + element.effectID);
			}
			else
			{
				//加入字典中
				dict.Add(element.effectID , element);
			}                
		}
	}
	
	
	/// <summary>
	/// The id is matched against effectID, the key Init used; a miss returns null and is logged
	/// only when must is true.
	/// </summary>
	public static EffectTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(EffectTemplateVO).ToString());
			
            return null;
		}                
	}
}
