/*
 * Holds the thanks template records in array, which a loader sizes through CreateArray and then
 * fills, and indexes them by thanksID in a static dictionary shared by every instance. Init builds
 * the index, Clear drops it, and GetTemplateVO reads it, rebuilding it through the last instance
 * that ran Init whenever it is null.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class ThanksTemplateVODataCenter : StaticDataCenterBase
{
	
	public ThanksTemplateVO[] array;
	
	private static Dictionary<System.Int32,ThanksTemplateVO> dict;
		
	public static ThanksTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new ThanksTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,ThanksTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(ThanksTemplateVO element in array){
			// On a duplicate thanksID the first record stays in the dictionary, and each later one
			// is logged and skipped.
			if(dict.ContainsKey(element.thanksID))
			{
				UnityEngine.Debug.LogError(typeof(ThanksTemplateVO).ToString() + " 出现重复的ID " + element.thanksID);
			}
			else
			{
				//加入字典中
				dict.Add(element.thanksID , element);
			}                
		}
	}
	
	
	public static ThanksTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(ThanksTemplateVO).ToString());
			
            return null;
		}                
	}
}
