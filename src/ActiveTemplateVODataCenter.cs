/*
 * Builds a static lookup from id to ActiveTemplateVO. The array that CreateArray allocates and
 * returns is the one Init later indexes into the shared dictionary, and Init also records this
 * object as instance. GetTemplateVO reads from that dictionary and runs Init again through
 * instance when Clear has dropped it.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class ActiveTemplateVODataCenter : StaticDataCenterBase
{
	
	public ActiveTemplateVO[] array;
	
	private static Dictionary<System.Int32,ActiveTemplateVO> dict;
		
	public static ActiveTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new ActiveTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,ActiveTemplateVO>();
        }else{
			dict.Clear();
		}
		
		// When two elements share an id, the first one stays in the dictionary and each later one
		// is only logged.
		foreach(ActiveTemplateVO element in array){
			if(dict.ContainsKey(element.id))
			{
				UnityEngine.Debug.LogError(typeof(ActiveTemplateVO).ToString() + " 出现重复的ID " + element.id);
			}
			else
			{
				//加入字典中
				dict.Add(element.id , element);
			}                
		}
	}
	
	
	public static ActiveTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(ActiveTemplateVO).ToString());
			
            return null;
		}                
	}
}
