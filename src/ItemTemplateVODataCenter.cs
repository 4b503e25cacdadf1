/*
 * Keys ItemTemplateVO rows by itmeID in a static dictionary built from the array. CreateArray
 * allocates that array, and Init fills the dictionary and sets instance to this object.
 * GetTemplateVO looks rows up by id, first re-running Init through instance when Clear has nulled
 * the dictionary.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class ItemTemplateVODataCenter : StaticDataCenterBase
{
	
	public ItemTemplateVO[] array;
	
	private static Dictionary<System.Int32,ItemTemplateVO> dict;
		
	public static ItemTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new ItemTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,ItemTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(ItemTemplateVO element in array){
			// On a repeated itmeID the later row is logged and left out, so lookups by that id
			// return the first row read.
			if(dict.ContainsKey(element.itmeID))
			{
				UnityEngine.Debug.LogError(typeof(ItemTemplateVO).ToString() + " 出现重复的ID " + element.itmeID);
			}
			else
			{
				//加入字典中
				dict.Add(element.itmeID , element);
			}                
		}
	}
	
	
	public static ItemTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(ItemTemplateVO).ToString());
			
            return null;
		}                
	}
}
