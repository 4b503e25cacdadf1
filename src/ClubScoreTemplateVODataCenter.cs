/*
 * Indexes ClubScoreTemplateVO rows by scoreID for lookup. CreateArray allocates the array the
 * loader fills, and Init copies its rows into a static dictionary and records the instance.
 * GetTemplateVO answers from the dictionary, rebuilding it from that instance after Clear.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class ClubScoreTemplateVODataCenter : StaticDataCenterBase
{
	
	public ClubScoreTemplateVO[] array;
	
	private static Dictionary<System.Int32,ClubScoreTemplateVO> dict;
		
	public static ClubScoreTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new ClubScoreTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,ClubScoreTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(ClubScoreTemplateVO element in array){
			// Given scoreIDs 4, 4, 9, the dictionary keeps the first 4 and 9 and logs the second
			// 4.
			if(dict.ContainsKey(element.scoreID))
			{
				UnityEngine.Debug.LogError(typeof(ClubScoreTemplateVO).ToString() + " 出现重复的ID " + element.scoreID);
			}
			else
			{
				//加入字典中
				dict.Add(element.scoreID , element);
			}                
		}
	}
	
	
	public static ClubScoreTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            // must set to false suits lookups where a missing row is expected.
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(ClubScoreTemplateVO).ToString());
			
            return null;
		}                
	}
}
