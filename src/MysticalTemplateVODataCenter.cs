/*
 * Maps MysticalTemplateVO rows by ID into a static dictionary built from the array. CreateArray
 * sizes the array, and Init fills the dictionary and sets instance to this object. GetTemplateVO
 * reads rows by id, rebuilding the dictionary through instance after Clear has dropped it.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class MysticalTemplateVODataCenter : StaticDataCenterBase
{
	
	public MysticalTemplateVO[] array;
	
	private static Dictionary<System.Int32,MysticalTemplateVO> dict;
		
	public static MysticalTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new MysticalTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,MysticalTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(MysticalTemplateVO element in array){
			// A duplicate ID is logged and skipped, so the first row with that ID stays and later
			// ones are unreachable by lookup.
			if(dict.ContainsKey(element.ID))
			{
				UnityEngine.Debug.LogError(typeof(MysticalTemplateVO).ToString() + " 出现重复的ID " + element.ID);
			}
			else
			{
				//加入字典中
				dict.Add(element.ID , element);
			}                
		}
	}
	
	
	public static MysticalTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(MysticalTemplateVO).ToString());
			
            return null;
		}                
	}
}
