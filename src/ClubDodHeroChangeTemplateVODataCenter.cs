using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
/// <summary>
/// Looks up ClubDodHeroChangeTemplateVO rows by their num field. CreateArray allocates the array
/// that the loader fills, Init indexes that array into a static dictionary, and GetTemplateVO
/// answers from the dictionary. When the dictionary has been cleared, GetTemplateVO calls Init
/// again on the stored instance.
/// </summary>
public class ClubDodHeroChangeTemplateVODataCenter : StaticDataCenterBase
{
	
	public ClubDodHeroChangeTemplateVO[] array;
	
	private static Dictionary<System.Int32,ClubDodHeroChangeTemplateVO> dict;
		
	public static ClubDodHeroChangeTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new ClubDodHeroChangeTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,ClubDodHeroChangeTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(ClubDodHeroChangeTemplateVO element in array){
			// num is the key, so rows with num 2, 2, 4 leave entries 2 and 4, and the second 2 is
			// logged.
			if(dict.ContainsKey(element.num))
			{
				UnityEngine.Debug.LogError(typeof(ClubDodHeroChangeTemplateVO).ToString() + " 出现重复的ID " + element.num);
			}
			else
			{
				//加入字典中
				dict.Add(element.num , element);
			}                
		}
	}
	
	
	public static ClubDodHeroChangeTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            // must only controls the log; the return is null either way.
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(ClubDodHeroChangeTemplateVO).ToString());
			
            return null;
		}                
	}
}
