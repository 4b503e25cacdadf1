/*
 * Indexes the VIP privilege template records by ID. A loader gets an empty array from CreateArray
 * and fills it, then Init copies each record into a static dictionary. GetTemplateVO reads that
 * dictionary and rebuilds it through instance after Clear.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class VipPrivilegeTemplateVODataCenter : StaticDataCenterBase
{
	
	public VipPrivilegeTemplateVO[] array;
	
	private static Dictionary<System.Int32,VipPrivilegeTemplateVO> dict;
		
	public static VipPrivilegeTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new VipPrivilegeTemplateVO[arrayNum];
		return array;
	}
	
	public override void Clear(){
		if(dict != null){
			dict.Clear();
			dict = null;
		}
	}
	
	public override void Init(){
		// Init sets instance first, so a later GetTemplateVO after Clear rebuilds from this
		// object's array.
		instance = this;
		if(dict == null){
			dict = new Dictionary<System.Int32,VipPrivilegeTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(VipPrivilegeTemplateVO element in array){
			if(dict.ContainsKey(element.ID))
			{
				UnityEngine.Debug.LogError(typeof(VipPrivilegeTemplateVO).ToString() + " 出现重复的ID " + element.ID);
			}
			else
			{
				//加入字典中
				dict.Add(element.ID , element);
			}                
		}
	}
	
	
	public static VipPrivilegeTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(VipPrivilegeTemplateVO).ToString());
			
            return null;
		}                
	}
}
