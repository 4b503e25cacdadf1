/*
 * Serves ShareTemplateVO rows by taskID. Init reuses or creates the static dictionary and loads
 * every row of array into it; Clear sets it to null, which makes the next GetTemplateVO call Init
 * again on the stored instance.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class ShareTemplateVODataCenter : StaticDataCenterBase
{
	
	public ShareTemplateVO[] array;
	
	private static Dictionary<System.Int32,ShareTemplateVO> dict;
		
	public static ShareTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new ShareTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,ShareTemplateVO>();
        }else{
			dict.Clear();
		}
		
		// With taskIDs 1, 2, 1 the dictionary holds two entries, and the third row only produces a
		// log line.
		foreach(ShareTemplateVO element in array){
			if(dict.ContainsKey(element.taskID))
			{
				UnityEngine.Debug.LogError(typeof(ShareTemplateVO).ToString() + " 出现重复的ID " + element.taskID);
			}
			else
			{
				//加入字典中
				dict.Add(element.taskID , element);
			}                
		}
	}
	
	
	public static ShareTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            // Passing must as false turns a miss into a silent null.
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(ShareTemplateVO).ToString());
			
            return null;
		}                
	}
}
