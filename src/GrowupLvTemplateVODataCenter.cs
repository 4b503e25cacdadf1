/*
 * Keys GrowupLvTemplateVO rows by LvID in a static dictionary built by Init from array. Init also
 * sets instance, which GetTemplateVO uses to rebuild the dictionary if Clear has nulled it.
 * Lookups of an absent LvID give null.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class GrowupLvTemplateVODataCenter : StaticDataCenterBase
{
	
	public GrowupLvTemplateVO[] array;
	
	private static Dictionary<System.Int32,GrowupLvTemplateVO> dict;
		
	public static GrowupLvTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new GrowupLvTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,GrowupLvTemplateVO>();
        }else{
			// Reusing the dictionary and clearing it means a repeat Init reflects only the current
			// array.
			dict.Clear();
		}
		
		foreach(GrowupLvTemplateVO element in array){
			// The key is LvID, and with LvIDs 1, 2, 2 the second row with LvID 2 is logged and
			// dropped.
			if(dict.ContainsKey(element.LvID))
			{
				UnityEngine.Debug.LogError(typeof(GrowupLvTemplateVO).ToString() + " 出现重复的ID " + element.LvID);
			}
			else
			{
				//加入字典中
				dict.Add(element.LvID , element);
			}                
		}
	}
	
	
	public static GrowupLvTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(GrowupLvTemplateVO).ToString());
			
            return null;
		}                
	}
}
