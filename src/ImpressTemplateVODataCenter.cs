/*
 * Builds a static dictionary of ImpressTemplateVO rows keyed on their impress field and serves
 * lookups from it. CreateArray supplies the array, and Init turns it into the dictionary and
 * stores this object as instance. GetTemplateVO looks ids up in the dictionary, re-running Init
 * through instance when Clear has set it to null.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class ImpressTemplateVODataCenter : StaticDataCenterBase
{
	
	public ImpressTemplateVO[] array;
	
	private static Dictionary<System.Int32,ImpressTemplateVO> dict;
		
	public static ImpressTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new ImpressTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,ImpressTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(ImpressTemplateVO element in array){
			if(dict.ContainsKey(element.impress))
			{
				UnityEngine.Debug.LogError(typeof(ImpressTemplateVO).ToString() + " 出现重复的ID " + element.impress);
			}
			else
			{
				//加入字典中
				dict.Add(element.impress , element);
			}                
		}
	}
	
	
	/// <summary>
	/// An absent id returns null, and must only decides whether that miss is logged, so callers
	/// passing false still have to check for null.
	/// </summary>
	public static ImpressTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(ImpressTemplateVO).ToString());
			
            return null;
		}                
	}
}
