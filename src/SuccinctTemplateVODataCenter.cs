/*
 * Looks up SuccinctTemplateVO rows by equipID, each equipID mapping to one row. Init fills the
 * static dictionary from array and records instance, which GetTemplateVO uses to run Init again
 * when Clear has left the dictionary null.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class SuccinctTemplateVODataCenter : StaticDataCenterBase
{
	
	public SuccinctTemplateVO[] array;
	
	private static Dictionary<System.Int32,SuccinctTemplateVO> dict;
		
	public static SuccinctTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new SuccinctTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,SuccinctTemplateVO>();
        }else{
			dict.Clear();
		}
		
		// A second row with the same equipID is logged and left out; the first stays in the index.
		foreach(SuccinctTemplateVO element in array){
			if(dict.ContainsKey(element.equipID))
			{
				UnityEngine.Debug.LogError(typeof(SuccinctTemplateVO).ToString() + " 出现重复的ID " + element.equipID);
			}
			else
			{
				//加入字典中
				dict.Add(element.equipID , element);
			}                
		}
	}
	
	
	public static SuccinctTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            // The miss returns null; must controls only the log.
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(SuccinctTemplateVO).ToString());
			
            return null;
		}                
	}
}
