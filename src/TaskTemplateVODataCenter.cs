/*
 * Serves TaskTemplateVO rows by taskID through the static GetTemplateVO. The rows sit in array
 * once CreateArray has sized it for the table tool; Init indexes them, Clear discards the index,
 * and the next lookup rebuilds it through instance.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class TaskTemplateVODataCenter : StaticDataCenterBase
{
	
	public TaskTemplateVO[] array;
	
	private static Dictionary<System.Int32,TaskTemplateVO> dict;
		
	public static TaskTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new TaskTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,TaskTemplateVO>();
        }else{
			dict.Clear();
		}
		
		// Only the first row per taskID enters the index; duplicates are logged.
		foreach(TaskTemplateVO element in array){
			if(dict.ContainsKey(element.taskID))
			{
				UnityEngine.Debug.LogError(typeof(TaskTemplateVO).ToString() + " 出现重复的ID " + element.taskID);
			}
			else
			{
				//加入字典中
				dict.Add(element.taskID , element);
			}                
		}
	}
	
	
	public static TaskTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            // With must false, a missing taskID gives null without a log.
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(TaskTemplateVO).ToString());
			
            return null;
		}                
	}
}
