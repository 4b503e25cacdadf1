/*
 * Indexes WaveDialogueTemplateVO rows by their wave value in a static dictionary shared by all
 * instances. CreateArray sizes the row array, Init fills the dictionary from it and records the
 * calling instance, and GetTemplateVO looks rows up. If Clear has set the dictionary to null,
 * GetTemplateVO rebuilds it through instance.Init.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class WaveDialogueTemplateVODataCenter : StaticDataCenterBase
{
	
	public WaveDialogueTemplateVO[] array;
	
	private static Dictionary<System.Int32,WaveDialogueTemplateVO> dict;
		
	public static WaveDialogueTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new WaveDialogueTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,WaveDialogueTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(WaveDialogueTemplateVO element in array){
			// The key is wave, so rows with wave 2, 2, 4 yield two entries: the first wave-2 row
			// is kept and the second is only logged.
			if(dict.ContainsKey(element.wave))
			{
				UnityEngine.Debug.LogError(typeof(WaveDialogueTemplateVO).ToString() + " 出现重复的ID " + element.wave);
			}
			else
			{
				//加入字典中
				dict.Add(element.wave , element);
			}                
		}
	}
	
	
	public static WaveDialogueTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(WaveDialogueTemplateVO).ToString());
			
            return null;
		}                
	}
}
