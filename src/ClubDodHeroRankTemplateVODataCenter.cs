using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
/// <summary>
/// Indexes ClubDodHeroRankTemplateVO rows by rank in a static dictionary. Init reads the array
/// filled after CreateArray and records itself as instance. GetTemplateVO takes a rank and, when
/// Clear has emptied the dictionary, rebuilds it by calling Init on that instance.
/// </summary>
public class ClubDodHeroRankTemplateVODataCenter : StaticDataCenterBase
{
	
	public ClubDodHeroRankTemplateVO[] array;
	
	private static Dictionary<System.Int32,ClubDodHeroRankTemplateVO> dict;
		
	public static ClubDodHeroRankTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new ClubDodHeroRankTemplateVO[arrayNum];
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
		// Reusing an existing dictionary empties it first, so calling Init twice never mixes old
		// rows with new ones.
		if(dict == null){
			dict = new Dictionary<System.Int32,ClubDodHeroRankTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(ClubDodHeroRankTemplateVO element in array){
			// A repeated rank keeps the earlier row; the later one is logged and left out.
			if(dict.ContainsKey(element.rank))
			{
				UnityEngine.Debug.LogError(typeof(ClubDodHeroRankTemplateVO).ToString() + " 出现重复的ID " + element.rank);
			}
			else
			{
				//加入字典中
				dict.Add(element.rank , element);
			}                
		}
	}
	
	
	public static ClubDodHeroRankTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            // Passing must as false suits probing ranks that may have no row.
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(ClubDodHeroRankTemplateVO).ToString());
			
            return null;
		}                
	}
}
