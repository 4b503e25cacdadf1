/*
 * Turns the row array returned by CreateArray into a static ID lookup. Init fills the dictionary,
 * and GetTemplateVO reads it. Clear discards the dictionary, so the next lookup runs Init again on
 * the instance recorded last.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class Days30CheckinsTemplateVODataCenter : StaticDataCenterBase
{
	
	public Days30CheckinsTemplateVO[] array;
	
	private static Dictionary<System.Int32,Days30CheckinsTemplateVO> dict;
		
	public static Days30CheckinsTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new Days30CheckinsTemplateVO[arrayNum];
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
		// A repeated Init empties the existing dictionary rather than replacing it, so it
		// reindexes the current array from scratch.
		if(dict == null){
			dict = new Dictionary<System.Int32,Days30CheckinsTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(Days30CheckinsTemplateVO element in array){
			if(dict.ContainsKey(element.ID))
			{
				UnityEngine.Debug.LogError(typeof(Days30CheckinsTemplateVO).ToString() + " 出现重复的ID " + element.ID);
			}
			else
			{
				//加入字典中
				dict.Add(element.ID , element);
			}                
		}
	}
	
	
	public static Days30CheckinsTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(Days30CheckinsTemplateVO).ToString());
			
            return null;
		}                
	}
}
