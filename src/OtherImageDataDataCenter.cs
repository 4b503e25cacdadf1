/*
 * Loads OtherImageData rows into a static lookup keyed by imageID. CreateArray allocates the array
 * the rows are written into, Init indexes them, and GetTemplateVO reads that index.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class OtherImageDataDataCenter : StaticDataCenterBase
{
	
	public OtherImageData[] array;
	
	private static Dictionary<System.Int32,OtherImageData> dict;
		
	public static OtherImageDataDataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new OtherImageData[arrayNum];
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
			dict = new Dictionary<System.Int32,OtherImageData>();
        }else{
			dict.Clear();
		}
		
		// Every slot must hold a row before Init, because a null element throws here. For rows
		// with imageID 4, 9, 4, the dictionary keeps the first 4 and logs the second.
		foreach(OtherImageData element in array){
			if(dict.ContainsKey(element.imageID))
			{
				UnityEngine.Debug.LogError(typeof(OtherImageData).ToString() + " 出现重复的ID " + element.imageID);
			}
			else
			{
				//加入字典中
				dict.Add(element.imageID , element);
			}                
		}
	}
	
	
	public static OtherImageData GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(OtherImageData).ToString());
			
            return null;
		}                
	}
}
