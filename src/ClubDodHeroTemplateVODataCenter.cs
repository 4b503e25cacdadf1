/*
 * Keeps ClubDodHeroTemplateVO rows reachable by numid through a dictionary shared by every
 * instance. The loader fills the array from CreateArray, Init builds the dictionary, and
 * GetTemplateVO reads it. If Clear has run, GetTemplateVO rebuilds the dictionary from the stored
 * instance.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class ClubDodHeroTemplateVODataCenter : StaticDataCenterBase
{
	
	public ClubDodHeroTemplateVO[] array;
	
	private static Dictionary<System.Int32,ClubDodHeroTemplateVO> dict;
		
	public static ClubDodHeroTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new ClubDodHeroTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,ClubDodHeroTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(ClubDodHeroTemplateVO element in array){
			// With numid values 1, 1, 2, the dictionary holds two rows; the repeated 1 is logged,
			// not added.
			if(dict.ContainsKey(element.numid))
			{
				UnityEngine.Debug.LogError(typeof(ClubDodHeroTemplateVO).ToString() + " 出现重复的ID " + element.numid);
			}
			else
			{
				//加入字典中
				dict.Add(element.numid , element);
			}                
		}
	}
	
	
	public static ClubDodHeroTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            // A missing numid returns null, logged only when must is true.
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(ClubDodHeroTemplateVO).ToString());
			
            return null;
		}                
	}
}
