/*
 * Maps dailychestTemplateVO rows by id in a static dictionary so any code can fetch a row with
 * GetTemplateVO. Init indexes the array and sets instance. GetTemplateVO reads the dictionary and
 * re-runs that Init when Clear has set it to null.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class dailychestTemplateVODataCenter : StaticDataCenterBase
{
	
	public dailychestTemplateVO[] array;
	
	private static Dictionary<System.Int32,dailychestTemplateVO> dict;
		
	public static dailychestTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new dailychestTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,dailychestTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(dailychestTemplateVO element in array){
			if(dict.ContainsKey(element.id))
			{
				UnityEngine.Debug.LogError(typeof(dailychestTemplateVO).ToString() + " 出现重复的ID " + element.id);
			}
			else
			{
				//加入字典中
				dict.Add(element.id , element);
			}                
		}
	}
	
	
	public static dailychestTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            // The message names the type through typeof(...).ToString(), which yields its full
            // name, including the namespace if it has one.
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(dailychestTemplateVO).ToString());
			
            return null;
		}                
	}
}
