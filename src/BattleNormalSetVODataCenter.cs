/*
 * Keeps BattleNormalSetVO rows in a static dictionary keyed by waveID. The loader fills the array
 * returned by CreateArray, and Init indexes it. GetTemplateVO answers by waveID and re-runs Init
 * when Clear has set the dictionary to null.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class BattleNormalSetVODataCenter : StaticDataCenterBase
{
	
	public BattleNormalSetVO[] array;
	
	private static Dictionary<System.Int32,BattleNormalSetVO> dict;
		
	public static BattleNormalSetVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new BattleNormalSetVO[arrayNum];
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
			dict = new Dictionary<System.Int32,BattleNormalSetVO>();
        }else{
			dict.Clear();
		}
		
		foreach(BattleNormalSetVO element in array){
			// A duplicate waveID is reported and skipped, so the first row for a wave wins.
			if(dict.ContainsKey(element.waveID))
			{
				UnityEngine.Debug.LogError(typeof(BattleNormalSetVO).ToString() + " 出现重复的ID " + element.waveID);
			}
			else
			{
				//加入字典中
				dict.Add(element.waveID , element);
			}                
		}
	}
	
	
	public static BattleNormalSetVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            // must only controls the error log; the return value is null either way.
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(BattleNormalSetVO).ToString());
			
            return null;
		}                
	}
}
