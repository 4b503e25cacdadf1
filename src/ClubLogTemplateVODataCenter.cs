/*
 * Serves ClubLogTemplateVO rows keyed by logID. The loader fills the array from CreateArray, and
 * Init builds the static dictionary and remembers this instance. GetTemplateVO reads the
 * dictionary, lazily re-running Init on that instance if Clear has dropped it.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class ClubLogTemplateVODataCenter : StaticDataCenterBase
{
	
	public ClubLogTemplateVO[] array;
	
	private static Dictionary<System.Int32,ClubLogTemplateVO> dict;
		
	public static ClubLogTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new ClubLogTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,ClubLogTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(ClubLogTemplateVO element in array){
			// When a logID repeats, the earliest row wins and each repeat is logged.
			if(dict.ContainsKey(element.logID))
			{
				UnityEngine.Debug.LogError(typeof(ClubLogTemplateVO).ToString() + " 出现重复的ID " + element.logID);
			}
			else
			{
				//加入字典中
				dict.Add(element.logID , element);
			}                
		}
	}
	
	
	public static ClubLogTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		// Unknown ids return null, with an error log unless must is false.
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(ClubLogTemplateVO).ToString());
			
            return null;
		}                
	}
}
