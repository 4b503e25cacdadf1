/*
 * Indexes the VIP template records from array in a static dictionary keyed by vipLv. Init builds
 * the dictionary, Clear drops it, and GetTemplateVO rebuilds it through instance when it is
 * missing.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class VipTemplateVODataCenter : StaticDataCenterBase
{
	
	public VipTemplateVO[] array;
	
	private static Dictionary<System.Int32,VipTemplateVO> dict;
		
	public static VipTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new VipTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,VipTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(VipTemplateVO element in array){
			// The id given to GetTemplateVO is matched against vipLv, so GetTemplateVO(3) returns
			// the record whose vipLv is 3; if a later record repeats a vipLv, it is logged and
			// left out.
			if(dict.ContainsKey(element.vipLv))
			{
				UnityEngine.Debug.LogError(typeof(VipTemplateVO).ToString() + " 出现重复的ID " + element.vipLv);
			}
			else
			{
				//加入字典中
				dict.Add(element.vipLv , element);
			}                
		}
	}
	
	
	public static VipTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(VipTemplateVO).ToString());
			
            return null;
		}                
	}
}
