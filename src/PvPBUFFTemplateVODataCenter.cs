/*
 * Maps buffId to PvPBUFFTemplateVO rows. CreateArray hands back the array to fill, Init indexes it
 * into a static dictionary, and GetTemplateVO returns a row or null.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class PvPBUFFTemplateVODataCenter : StaticDataCenterBase
{
	
	public PvPBUFFTemplateVO[] array;
	
	private static Dictionary<System.Int32,PvPBUFFTemplateVO> dict;
		
	public static PvPBUFFTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new PvPBUFFTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,PvPBUFFTemplateVO>();
        }else{
			dict.Clear();
		}
		
		// Rows with a buffId already seen are logged and dropped, so the first row with that id
		// wins. Each element must be non-null.
		foreach(PvPBUFFTemplateVO element in array){
			if(dict.ContainsKey(element.buffId))
			{
				UnityEngine.Debug.LogError(typeof(PvPBUFFTemplateVO).ToString() + " 出现重复的ID " + element.buffId);
			}
			else
			{
				//加入字典中
				dict.Add(element.buffId , element);
			}                
		}
	}
	
	
	public static PvPBUFFTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		// Calls Init lazily after Clear. If no instance ever ran Init, instance is null and this
		// throws.
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(PvPBUFFTemplateVO).ToString());
			
            return null;
		}                
	}
}
