/*
 * Keeps dailytaskTemplateVO rows in an array and indexes them by id in a static dictionary. After
 * CreateArray has run and the array has been filled, Init builds the index. GetTemplateVO looks up
 * ids and returns null on a miss.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class dailytaskTemplateVODataCenter : StaticDataCenterBase
{
	
	public dailytaskTemplateVO[] array;
	
	private static Dictionary<System.Int32,dailytaskTemplateVO> dict;
		
	public static dailytaskTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new dailytaskTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,dailytaskTemplateVO>();
        }else{
			dict.Clear();
		}
		
		// Only rows present when Init runs are indexed; a row placed in the array later is not
		// found until Init runs again.
		foreach(dailytaskTemplateVO element in array){
			if(dict.ContainsKey(element.id))
			{
				UnityEngine.Debug.LogError(typeof(dailytaskTemplateVO).ToString() + " 出现重复的ID " + element.id);
			}
			else
			{
				//加入字典中
				dict.Add(element.id , element);
			}                
		}
	}
	
	
	public static dailytaskTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(dailytaskTemplateVO).ToString());
			
            return null;
		}                
	}
}
