/*
 * Indexes heroExpTemplateVO rows by their lv value in a static dictionary. Init builds the index
 * from the array and sets instance. GetTemplateVO takes an lv value as its id and returns that
 * row, rebuilding the index first if it is null.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class heroExpTemplateVODataCenter : StaticDataCenterBase
{
	
	public heroExpTemplateVO[] array;
	
	private static Dictionary<System.Int32,heroExpTemplateVO> dict;
		
	public static heroExpTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new heroExpTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,heroExpTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(heroExpTemplateVO element in array){
			// There is one row per lv: with lv values 1, 2 and 3, a lookup of 4 finds nothing and
			// returns null.
			if(dict.ContainsKey(element.lv))
			{
				UnityEngine.Debug.LogError(typeof(heroExpTemplateVO).ToString() + " 出现重复的ID " + element.lv);
			}
			else
			{
				//加入字典中
				dict.Add(element.lv , element);
			}                
		}
	}
	
	
	public static heroExpTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(heroExpTemplateVO).ToString());
			
            return null;
		}                
	}
}
