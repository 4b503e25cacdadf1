/*
 * Provides lookup of mineTemplateVO rows by ID through a static dictionary. The array returned by
 * CreateArray holds the rows, Init copies them into the dictionary and sets instance, and
 * GetTemplateVO answers by ID, rebuilding first if the dictionary is null.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class mineTemplateVODataCenter : StaticDataCenterBase
{
	
	public mineTemplateVO[] array;
	
	private static Dictionary<System.Int32,mineTemplateVO> dict;
		
	public static mineTemplateVODataCenter instance;

	/// <summary>
	/// Calling CreateArray again replaces the array, but the dictionary keeps the old rows until
	/// Init runs.
	/// </summary>
	public override	object[] CreateArray(int arrayNum){
		array = new mineTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,mineTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(mineTemplateVO element in array){
			if(dict.ContainsKey(element.ID))
			{
				UnityEngine.Debug.LogError(typeof(mineTemplateVO).ToString() + " 出现重复的ID " + element.ID);
			}
			else
			{
				//加入字典中
				dict.Add(element.ID , element);
			}                
		}
	}
	
	
	public static mineTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(mineTemplateVO).ToString());
			
            return null;
		}                
	}
}
