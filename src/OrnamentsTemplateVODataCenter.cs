/*
 * Indexes OrnamentsTemplateVO rows by ornamentsID in a static dictionary and returns them by id.
 * CreateArray allocates the array, and Init builds the dictionary from it and sets instance.
 * GetTemplateVO reads the dictionary, rebuilding it through instance first if Clear has dropped
 * it.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class OrnamentsTemplateVODataCenter : StaticDataCenterBase
{
	
	public OrnamentsTemplateVO[] array;
	
	private static Dictionary<System.Int32,OrnamentsTemplateVO> dict;
		
	public static OrnamentsTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new OrnamentsTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,OrnamentsTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(OrnamentsTemplateVO element in array){
			if(dict.ContainsKey(element.ornamentsID))
			{
				UnityEngine.Debug.LogError(typeof(OrnamentsTemplateVO).ToString() + " 出现重复的ID " + element.ornamentsID);
			}
			else
			{
				//加入字典中
				dict.Add(element.ornamentsID , element);
			}                
		}
	}
	
	
	public static OrnamentsTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		// A found id returns its row; otherwise the result is null, with an error logged only when
		// must is true, so callers must handle null either way.
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(OrnamentsTemplateVO).ToString());
			
            return null;
		}                
	}
}
