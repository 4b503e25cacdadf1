/*
 * Indexes HeroFragmentTemplateVO rows by heroID in a static dictionary. Init fills it from array
 * and sets instance. GetTemplateVO reads it, asking instance to rebuild it when Clear has set it
 * to null.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class HeroFragmentTemplateVODataCenter : StaticDataCenterBase
{
	
	public HeroFragmentTemplateVO[] array;
	
	private static Dictionary<System.Int32,HeroFragmentTemplateVO> dict;
		
	public static HeroFragmentTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		// The returned reference is the field's own array, so rows written through it are what
		// Init later indexes.
		array = new HeroFragmentTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,HeroFragmentTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(HeroFragmentTemplateVO element in array){
			// For heroIDs 4, 4, 9 only the first row with heroID 4 is indexed, and the duplicate
			// is logged.
			if(dict.ContainsKey(element.heroID))
			{
				UnityEngine.Debug.LogError(typeof(HeroFragmentTemplateVO).ToString() + " 出现重复的ID " + element.heroID);
			}
			else
			{
				//加入字典中
				dict.Add(element.heroID , element);
			}                
		}
	}
	
	
	public static HeroFragmentTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            // A missing heroID returns null, and must decides whether an error is logged.
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(HeroFragmentTemplateVO).ToString());
			
            return null;
		}                
	}
}
