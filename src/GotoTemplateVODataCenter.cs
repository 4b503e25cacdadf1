/*
 * Indexes GotoTemplateVO rows by gotoID. CreateArray sizes array, Init builds a static gotoID
 * dictionary from it and sets instance, and GetTemplateVO serves lookups, rebuilding the
 * dictionary if Clear removed it.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class GotoTemplateVODataCenter : StaticDataCenterBase
{
	
	public GotoTemplateVO[] array;
	
	private static Dictionary<System.Int32,GotoTemplateVO> dict;
		
	public static GotoTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new GotoTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,GotoTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(GotoTemplateVO element in array){
			// For keys 3, 3, 4 the dictionary gets 3 and 4, and the second row with key 3 is only
			// reported.
			if(dict.ContainsKey(element.gotoID))
			{
				UnityEngine.Debug.LogError(typeof(GotoTemplateVO).ToString() + " 出现重复的ID " + element.gotoID);
			}
			else
			{
				//加入字典中
				dict.Add(element.gotoID , element);
			}                
		}
	}
	
	
	public static GotoTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		// Membership is checked before indexing, so a missing gotoID never throws
		// KeyNotFoundException and gives null instead.
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(GotoTemplateVO).ToString());
			
            return null;
		}                
	}
}
