/*
 * Finds SoundTemplateVO rows by soundID. Init copies array into a static dictionary, reusing it
 * when one already exists, and GetTemplateVO looks ids up there, rebuilding it through instance
 * when Clear has set it to null.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class SoundTemplateVODataCenter : StaticDataCenterBase
{
	
	public SoundTemplateVO[] array;
	
	private static Dictionary<System.Int32,SoundTemplateVO> dict;
		
	public static SoundTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new SoundTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,SoundTemplateVO>();
        }else{
			dict.Clear();
		}
		
		// Rows are indexed in array order; for soundIDs 3, 3 only the first row is reachable and
		// the second is logged.
		foreach(SoundTemplateVO element in array){
			if(dict.ContainsKey(element.soundID))
			{
				UnityEngine.Debug.LogError(typeof(SoundTemplateVO).ToString() + " 出现重复的ID " + element.soundID);
			}
			else
			{
				//加入字典中
				dict.Add(element.soundID , element);
			}                
		}
	}
	
	
	public static SoundTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(SoundTemplateVO).ToString());
			
            // Missing ids yield null, logged unless must is false.
            return null;
		}                
	}
}
