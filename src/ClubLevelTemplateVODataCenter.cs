/*
 * Looks up ClubLevelTemplateVO rows by levelID. Init turns the array filled after CreateArray into
 * a dictionary that every instance shares and stores itself as the instance. GetTemplateVO
 * rebuilds the dictionary through that instance when Clear has set it to null.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class ClubLevelTemplateVODataCenter : StaticDataCenterBase
{
	
	public ClubLevelTemplateVO[] array;
	
	private static Dictionary<System.Int32,ClubLevelTemplateVO> dict;
		
	public static ClubLevelTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new ClubLevelTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,ClubLevelTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(ClubLevelTemplateVO element in array){
			// Rows with levelIDs 1, 2, 2 leave entries 1 and 2, and the second 2 is logged and
			// dropped.
			if(dict.ContainsKey(element.levelID))
			{
				UnityEngine.Debug.LogError(typeof(ClubLevelTemplateVO).ToString() + " 出现重复的ID " + element.levelID);
			}
			else
			{
				//加入字典中
				dict.Add(element.levelID , element);
			}                
		}
	}
	
	
	public static ClubLevelTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            // A level with no row returns null, so callers must guard the result.
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(ClubLevelTemplateVO).ToString());
			
            return null;
		}                
	}
}
