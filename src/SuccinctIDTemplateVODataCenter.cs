/*
 * Serves SuccinctIDTemplateVO rows keyed by succinctID. CreateArray gives the table tool an array
 * to fill; Init turns it into the static dictionary read by GetTemplateVO, and Clear nulls that
 * dictionary so the next lookup repeats Init through instance.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class SuccinctIDTemplateVODataCenter : StaticDataCenterBase
{
	
	public SuccinctIDTemplateVO[] array;
	
	private static Dictionary<System.Int32,SuccinctIDTemplateVO> dict;
		
	public static SuccinctIDTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new SuccinctIDTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,SuccinctIDTemplateVO>();
        }else{
			dict.Clear();
		}
		
		// With succinctIDs 7, 8, 7 the third row is reported as a duplicate and never added, so a
		// lookup of 7 returns the first row.
		foreach(SuccinctIDTemplateVO element in array){
			if(dict.ContainsKey(element.succinctID))
			{
				UnityEngine.Debug.LogError(typeof(SuccinctIDTemplateVO).ToString() + " 出现重复的ID " + element.succinctID);
			}
			else
			{
				//加入字典中
				dict.Add(element.succinctID , element);
			}                
		}
	}
	
	
	public static SuccinctIDTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(SuccinctIDTemplateVO).ToString());
			
            return null;
		}                
	}
}
