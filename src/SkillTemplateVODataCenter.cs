/*
 * Holds the SkillTemplateVO rows and an index of them by skillId. CreateArray sizes array for
 * filling, Init builds the static index, Clear releases it, and GetTemplateVO reads it, running
 * Init again through instance once the index has been released.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class SkillTemplateVODataCenter : StaticDataCenterBase
{
	
	public SkillTemplateVO[] array;
	
	private static Dictionary<System.Int32,SkillTemplateVO> dict;
		
	public static SkillTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new SkillTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,SkillTemplateVO>();
        }else{
			dict.Clear();
		}
		
		// Later rows with a skillId already present are logged and dropped, so the earliest row
		// wins.
		foreach(SkillTemplateVO element in array){
			if(dict.ContainsKey(element.skillId))
			{
				UnityEngine.Debug.LogError(typeof(SkillTemplateVO).ToString() + " 出现重复的ID " + element.skillId);
			}
			else
			{
				//加入字典中
				dict.Add(element.skillId , element);
			}                
		}
	}
	
	
	public static SkillTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            // must only decides whether the miss is logged; null comes back either way.
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(SkillTemplateVO).ToString());
			
            return null;
		}                
	}
}
