/*
 * Indexes BattleLevelInfoVO rows by levelID in a static dictionary. Init builds it from the array
 * the loader filled after CreateArray. GetTemplateVO takes a levelID and, if Clear has set the
 * dictionary to null, rebuilds it through instance first.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class BattleLevelInfoVODataCenter : StaticDataCenterBase
{
	
	public BattleLevelInfoVO[] array;
	
	private static Dictionary<System.Int32,BattleLevelInfoVO> dict;
		
	public static BattleLevelInfoVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new BattleLevelInfoVO[arrayNum];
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
			dict = new Dictionary<System.Int32,BattleLevelInfoVO>();
        }else{
			dict.Clear();
		}
		
		foreach(BattleLevelInfoVO element in array){
			// Keyed by levelID: with levelIDs 101, 102, 101, the dictionary holds 101 and 102, and
			// the second 101 only produces an error log.
			if(dict.ContainsKey(element.levelID))
			{
				UnityEngine.Debug.LogError(typeof(BattleLevelInfoVO).ToString() + " 出现重复的ID " + element.levelID);
			}
			else
			{
				//加入字典中
				dict.Add(element.levelID , element);
			}                
		}
	}
	
	
	public static BattleLevelInfoVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(BattleLevelInfoVO).ToString());
			
            return null;
		}                
	}
}
