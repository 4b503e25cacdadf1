/*
 * Builds a static lookup from ID to ActivityTemplateVO. The array that CreateArray allocates and
 * returns is the one Init indexes into the shared dictionary, and Init also records this object as
 * instance. GetTemplateVO reads from that dictionary and rebuilds it through instance after Clear
 * has set it to null.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class ActivityTemplateVODataCenter : StaticDataCenterBase
{
	
	public ActivityTemplateVO[] array;
	
	private static Dictionary<System.Int32,ActivityTemplateVO> dict;
		
	public static ActivityTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new ActivityTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,ActivityTemplateVO>();
        }else{
			dict.Clear();
		}
		
		// On a repeated ID the first element is kept and each later one is only logged.
		foreach(ActivityTemplateVO element in array){
			if(dict.ContainsKey(element.ID))
			{
				UnityEngine.Debug.LogError(typeof(ActivityTemplateVO).ToString() + " 出现重复的ID " + element.ID);
			}
			else
			{
				//加入字典中
				dict.Add(element.ID , element);
			}                
		}
	}
	
	
	public static ActivityTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(ActivityTemplateVO).ToString());
			
            return null;
		}                
	}
}
