/*
 * Maps each ClubBattleTemplateVO row to its castleID so that rows can be fetched by that key.
 * CreateArray gives the loader an array to fill, and Init turns it into the static dictionary.
 * GetTemplateVO queries the dictionary, re-running Init on the stored instance when Clear has
 * dropped it.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class ClubBattleTemplateVODataCenter : StaticDataCenterBase
{
	
	public ClubBattleTemplateVO[] array;
	
	private static Dictionary<System.Int32,ClubBattleTemplateVO> dict;
		
	public static ClubBattleTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new ClubBattleTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,ClubBattleTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(ClubBattleTemplateVO element in array){
			// Rows sharing a castleID, for example two with 7, keep the first and log the second.
			if(dict.ContainsKey(element.castleID))
			{
				UnityEngine.Debug.LogError(typeof(ClubBattleTemplateVO).ToString() + " 出现重复的ID " + element.castleID);
			}
			else
			{
				//加入字典中
				dict.Add(element.castleID , element);
			}                
		}
	}
	
	
	public static ClubBattleTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		// The id passed here is matched against castleID, not a separate ID field.
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(ClubBattleTemplateVO).ToString());
			
            return null;
		}                
	}
}
