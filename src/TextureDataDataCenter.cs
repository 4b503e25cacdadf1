/*
 * Indexes TextureData rows by textureID for GetTemplateVO. Init fills a static dictionary from
 * array, clearing any previous contents first, and records instance so that a lookup after Clear,
 * which nulls the dictionary, can rebuild it.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class TextureDataDataCenter : StaticDataCenterBase
{
	
	public TextureData[] array;
	
	private static Dictionary<System.Int32,TextureData> dict;
		
	public static TextureDataDataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new TextureData[arrayNum];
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
			dict = new Dictionary<System.Int32,TextureData>();
        }else{
			dict.Clear();
		}
		
		// A textureID met twice keeps its first row; the later one is logged and skipped.
		foreach(TextureData element in array){
			if(dict.ContainsKey(element.textureID))
			{
				UnityEngine.Debug.LogError(typeof(TextureData).ToString() + " 出现重复的ID " + element.textureID);
			}
			else
			{
				//加入字典中
				dict.Add(element.textureID , element);
			}                
		}
	}
	
	
	public static TextureData GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            // A miss returns null, logged only when must is true.
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(TextureData).ToString());
			
            return null;
		}                
	}
}
