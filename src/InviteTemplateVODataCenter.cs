/*
 * Turns the InviteTemplateVO array into a static dictionary keyed on id so rows can be fetched by
 * number. Init fills the dictionary from the array that CreateArray made and stores this object as
 * instance. GetTemplateVO reads the dictionary and, after Clear, rebuilds it through instance
 * before looking up.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class InviteTemplateVODataCenter : StaticDataCenterBase
{
	
	public InviteTemplateVO[] array;
	
	private static Dictionary<System.Int32,InviteTemplateVO> dict;
		
	public static InviteTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new InviteTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,InviteTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(InviteTemplateVO element in array){
			if(dict.ContainsKey(element.id))
			{
				UnityEngine.Debug.LogError(typeof(InviteTemplateVO).ToString() + " 出现重复的ID " + element.id);
			}
			else
			{
				//加入字典中
				dict.Add(element.id , element);
			}                
		}
	}
	
	
	public static InviteTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		// The rebuild goes through instance, which Init assigns, so a lookup with no earlier Init
		// has no object to rebuild from.
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(InviteTemplateVO).ToString());
			
            return null;
		}                
	}
}
