/*
 * Keys HeroLocationTemplateVO rows by heroID. Init stores this object as instance and refills a
 * static dictionary from array. GetTemplateVO serves lookups from that dictionary, rebuilding it
 * through instance if Clear removed it, and returns null for absent ids.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class HeroLocationTemplateVODataCenter : StaticDataCenterBase
{
	
	public HeroLocationTemplateVO[] array;
	
	private static Dictionary<System.Int32,HeroLocationTemplateVO> dict;
		
	public static HeroLocationTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new HeroLocationTemplateVO[arrayNum];
		return array;
	}
	
	/// <summary>
	/// The dictionary is emptied and then dropped, so the next lookup triggers a full rebuild from
	/// instance.array.
	/// </summary>
	public override void Clear(){
		if(dict != null){
			dict.Clear();
			dict = null;
		}
	}
	
	public override void Init(){
		instance = this;
		if(dict == null){
			dict = new Dictionary<System.Int32,HeroLocationTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(HeroLocationTemplateVO element in array){
			// Repeated heroIDs keep the first row, and each later copy adds one error log entry.
			if(dict.ContainsKey(element.heroID))
			{
				UnityEngine.Debug.LogError(typeof(HeroLocationTemplateVO).ToString() + " 出现重复的ID " + element.heroID);
			}
			else
			{
				//加入字典中
				dict.Add(element.heroID , element);
			}                
		}
	}
	
	
	public static HeroLocationTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(HeroLocationTemplateVO).ToString());
			
            return null;
		}                
	}
}
