/*
 * Keeps PlayerRenameTemplateVO rows in a static dictionary keyed by num. CreateArray sizes the
 * array the loader fills, Init builds the dictionary from it, and GetTemplateVO reads it.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class PlayerRenameTemplateVODataCenter : StaticDataCenterBase
{
	
	public PlayerRenameTemplateVO[] array;
	
	private static Dictionary<System.Int32,PlayerRenameTemplateVO> dict;
		
	public static PlayerRenameTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new PlayerRenameTemplateVO[arrayNum];
		return array;
	}
	
	public override void Clear(){
		if(dict != null){
			dict.Clear();
			dict = null;
		}
	}
	
	public override void Init(){
		// Whichever instance ran Init last becomes the one GetTemplateVO rebuilds from. The shared
		// dictionary is cleared and refilled from that instance's array.
		instance = this;
		if(dict == null){
			dict = new Dictionary<System.Int32,PlayerRenameTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(PlayerRenameTemplateVO element in array){
			// A repeated num is logged and skipped, so the earliest row wins.
			if(dict.ContainsKey(element.num))
			{
				UnityEngine.Debug.LogError(typeof(PlayerRenameTemplateVO).ToString() + " 出现重复的ID " + element.num);
			}
			else
			{
				//加入字典中
				dict.Add(element.num , element);
			}                
		}
	}
	
	
	public static PlayerRenameTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(PlayerRenameTemplateVO).ToString());
			
            return null;
		}                
	}
}
