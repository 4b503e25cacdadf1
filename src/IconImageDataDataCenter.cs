/*
 * Indexes IconImageData rows by imageID in a static dictionary so they can be looked up by id.
 * CreateArray allocates the backing array and Init builds the dictionary from it, recording this
 * object as instance. GetTemplateVO reads the dictionary, and if Clear has dropped it, rebuilds it
 * through instance first.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class IconImageDataDataCenter : StaticDataCenterBase
{
	
	public IconImageData[] array;
	
	private static Dictionary<System.Int32,IconImageData> dict;
		
	public static IconImageDataDataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new IconImageData[arrayNum];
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
			dict = new Dictionary<System.Int32,IconImageData>();
        }else{
			dict.Clear();
		}
		
		foreach(IconImageData element in array){
			// A repeated imageID is logged and skipped, so the first row with that key wins; two
			// rows with imageID 5 leave only the earlier one in the dictionary.
			if(dict.ContainsKey(element.imageID))
			{
				UnityEngine.Debug.LogError(typeof(IconImageData).ToString() + " 出现重复的ID " + element.imageID);
			}
			else
			{
				//加入字典中
				dict.Add(element.imageID , element);
			}                
		}
	}
	
	
	public static IconImageData GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(IconImageData).ToString());
			
            return null;
		}                
	}
}
