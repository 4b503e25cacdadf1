/*
 * Indexes giftTemplateVO rows by giftID in a static dictionary. CreateArray sizes the array, Init
 * fills the dictionary and records instance, and GetTemplateVO takes a giftID and returns that
 * row, or null with an optional error log.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class giftTemplateVODataCenter : StaticDataCenterBase
{
	
	public giftTemplateVO[] array;
	
	private static Dictionary<System.Int32,giftTemplateVO> dict;
		
	public static giftTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new giftTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,giftTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(giftTemplateVO element in array){
			// The key is giftID, so the id passed to GetTemplateVO must be a giftID value; rows
			// sharing a giftID keep only the first.
			if(dict.ContainsKey(element.giftID))
			{
				UnityEngine.Debug.LogError(typeof(giftTemplateVO).ToString() + " 出现重复的ID " + element.giftID);
			}
			else
			{
				//加入字典中
				dict.Add(element.giftID , element);
			}                
		}
	}
	
	
	public static giftTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(giftTemplateVO).ToString());
			
            return null;
		}                
	}
}
