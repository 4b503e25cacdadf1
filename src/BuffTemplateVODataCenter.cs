/*
 * Maps buffId to BuffTemplateVO rows. The loader fills the array from CreateArray, and Init
 * indexes it by buffId in a static dictionary. GetTemplateVO takes a buffId and rebuilds the
 * dictionary through instance if Clear dropped it.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class BuffTemplateVODataCenter : StaticDataCenterBase
{
	
	public BuffTemplateVO[] array;
	
	private static Dictionary<System.Int32,BuffTemplateVO> dict;
		
	public static BuffTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new BuffTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,BuffTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(BuffTemplateVO element in array){
			// buffIds 10, 20, 10 give entries for 10 and 20; the second 10 is logged and dropped.
			if(dict.ContainsKey(element.buffId))
			{
				UnityEngine.Debug.LogError(typeof(BuffTemplateVO).ToString() + " 出现重复的ID " + element.buffId);
			}
			else
			{
				//加入字典中
				dict.Add(element.buffId , element);
			}                
		}
	}
	
	
	/// <summary>
	/// Assumes an earlier Init has set instance, and returns null for any buffId not loaded.
	/// </summary>
	public static BuffTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(BuffTemplateVO).ToString());
			
            return null;
		}                
	}
}
