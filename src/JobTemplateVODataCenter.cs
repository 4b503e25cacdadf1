/*
 * Indexes JobTemplateVO rows by jobID in a static dictionary and returns them by id. Init builds
 * the dictionary from the array that CreateArray returned and records this object as instance.
 * GetTemplateVO rebuilds the dictionary through instance if Clear has removed it, then does the
 * lookup.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class JobTemplateVODataCenter : StaticDataCenterBase
{
	
	public JobTemplateVO[] array;
	
	private static Dictionary<System.Int32,JobTemplateVO> dict;
		
	public static JobTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new JobTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,JobTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(JobTemplateVO element in array){
			if(dict.ContainsKey(element.jobID))
			{
				UnityEngine.Debug.LogError(typeof(JobTemplateVO).ToString() + " 出现重复的ID " + element.jobID);
			}
			else
			{
				//加入字典中
				dict.Add(element.jobID , element);
			}                
		}
	}
	
	
	public static JobTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		// This rebuild needs instance to have been set by an earlier Init, since it is the object
		// whose array gets reloaded.
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(JobTemplateVO).ToString());
			
            return null;
		}                
	}
}
