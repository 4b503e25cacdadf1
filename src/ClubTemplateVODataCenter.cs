/*
 * Maps club level to ClubTemplateVO using the clubLevel field as the key. CreateArray sets up the
 * array for the loader, Init indexes it into a shared static dictionary, and GetTemplateVO answers
 * by level. After Clear, a lookup rebuilds the dictionary through the stored instance.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class ClubTemplateVODataCenter : StaticDataCenterBase
{
	
	public ClubTemplateVO[] array;
	
	private static Dictionary<System.Int32,ClubTemplateVO> dict;
		
	public static ClubTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new ClubTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,ClubTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(ClubTemplateVO element in array){
			// Two rows for the same clubLevel keep the first; the second is logged and ignored.
			if(dict.ContainsKey(element.clubLevel))
			{
				UnityEngine.Debug.LogError(typeof(ClubTemplateVO).ToString() + " 出现重复的ID " + element.clubLevel);
			}
			else
			{
				//加入字典中
				dict.Add(element.clubLevel , element);
			}                
		}
	}
	
	
	public static ClubTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		// The argument is a club level, matched against clubLevel.
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(ClubTemplateVO).ToString());
			
            return null;
		}                
	}
}
