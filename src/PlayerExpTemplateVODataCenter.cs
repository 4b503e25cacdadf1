/*
 * Indexes PlayerExpTemplateVO rows by their lv field in a static dictionary shared by every
 * instance. Init must run once on some instance before GetTemplateVO, which otherwise has no
 * instance to rebuild from.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class PlayerExpTemplateVODataCenter : StaticDataCenterBase
{
	
	public PlayerExpTemplateVO[] array;
	
	private static Dictionary<System.Int32,PlayerExpTemplateVO> dict;
		
	public static PlayerExpTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new PlayerExpTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,PlayerExpTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(PlayerExpTemplateVO element in array){
			if(dict.ContainsKey(element.lv))
			{
				UnityEngine.Debug.LogError(typeof(PlayerExpTemplateVO).ToString() + " 出现重复的ID " + element.lv);
			}
			else
			{
				//加入字典中
				dict.Add(element.lv , element);
			}                
		}
	}
	
	
	public static PlayerExpTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		// After Clear nulls the dictionary, the next lookup calls Init on the last initialized
		// instance and rebuilds from its array.
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            // With must set to false, a missing level returns null without logging.
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(PlayerExpTemplateVO).ToString());
			
            return null;
		}                
	}
}
