/*
 * Stores the universal fragment template records in array after CreateArray makes it and a loader
 * fills it. Init indexes them by ID in a static dictionary and sets instance to itself.
 * GetTemplateVO answers from that dictionary, and calls instance.Init first when Clear has set it
 * to null.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class UniversalFragmentTemplateVODataCenter : StaticDataCenterBase
{
	
	public UniversalFragmentTemplateVO[] array;
	
	private static Dictionary<System.Int32,UniversalFragmentTemplateVO> dict;
		
	public static UniversalFragmentTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new UniversalFragmentTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,UniversalFragmentTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(UniversalFragmentTemplateVO element in array){
			if(dict.ContainsKey(element.ID))
			{
				UnityEngine.Debug.LogError(typeof(UniversalFragmentTemplateVO).ToString() + " 出现重复的ID " + element.ID);
			}
			else
			{
				//加入字典中
				dict.Add(element.ID , element);
			}                
		}
	}
	
	
	public static UniversalFragmentTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            // With must false, a missing id returns null without a log, for callers that test the
            // result themselves.
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(UniversalFragmentTemplateVO).ToString());
			
            return null;
		}                
	}
}
