/*
 * Maps HeadIconImageData rows by imageID through a static dictionary. Init fills it from array and
 * records instance. GetTemplateVO reads from it and, when Clear has nulled it, calls instance.Init
 * to rebuild before answering.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class HeadIconImageDataDataCenter : StaticDataCenterBase
{
	
	public HeadIconImageData[] array;
	
	private static Dictionary<System.Int32,HeadIconImageData> dict;
		
	public static HeadIconImageDataDataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		// Returning the field's own array lets the filler write rows straight into it.
		array = new HeadIconImageData[arrayNum];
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
			dict = new Dictionary<System.Int32,HeadIconImageData>();
        }else{
			dict.Clear();
		}
		
		foreach(HeadIconImageData element in array){
			// A repeated imageID keeps the earlier row, and the later row is logged but not added.
			if(dict.ContainsKey(element.imageID))
			{
				UnityEngine.Debug.LogError(typeof(HeadIconImageData).ToString() + " 出现重复的ID " + element.imageID);
			}
			else
			{
				//加入字典中
				dict.Add(element.imageID , element);
			}                
		}
	}
	
	
	public static HeadIconImageData GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            // Misses are logged unless must is false, and in both cases null comes back.
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(HeadIconImageData).ToString());
			
            return null;
		}                
	}
}
