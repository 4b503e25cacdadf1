/*
 * Builds an id lookup for the SceneInteractiveTemplateVO rows, keyed by sceneID. The dictionary is
 * static, so every caller of GetTemplateVO shares it, and Init sets instance so that a lookup
 * after Clear can refill the dictionary from this component's array.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class SceneInteractiveTemplateVODataCenter : StaticDataCenterBase
{
	
	public SceneInteractiveTemplateVO[] array;
	
	private static Dictionary<System.Int32,SceneInteractiveTemplateVO> dict;
		
	public static SceneInteractiveTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new SceneInteractiveTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,SceneInteractiveTemplateVO>();
        }else{
			dict.Clear();
		}
		
		// Rows are read in array order; a sceneID seen before is logged and skipped, so the
		// earlier row wins.
		foreach(SceneInteractiveTemplateVO element in array){
			if(dict.ContainsKey(element.sceneID))
			{
				UnityEngine.Debug.LogError(typeof(SceneInteractiveTemplateVO).ToString() + " 出现重复的ID " + element.sceneID);
			}
			else
			{
				//加入字典中
				dict.Add(element.sceneID , element);
			}                
		}
	}
	
	
	/// <summary>
	/// A missing id returns null; must only decides whether the miss is logged.
	/// </summary>
	public static SceneInteractiveTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(SceneInteractiveTemplateVO).ToString());
			
            return null;
		}                
	}
}
