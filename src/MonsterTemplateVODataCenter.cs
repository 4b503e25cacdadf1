/*
 * Holds MonsterTemplateVO rows and indexes them by monsterID in a static dictionary. CreateArray
 * creates the array, and Init fills the dictionary from it and stores this object as instance.
 * GetTemplateVO serves lookups, rebuilding the dictionary through instance after Clear has dropped
 * it.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class MonsterTemplateVODataCenter : StaticDataCenterBase
{
	
	public MonsterTemplateVO[] array;
	
	private static Dictionary<System.Int32,MonsterTemplateVO> dict;
		
	public static MonsterTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new MonsterTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,MonsterTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(MonsterTemplateVO element in array){
			if(dict.ContainsKey(element.monsterID))
			{
				UnityEngine.Debug.LogError(typeof(MonsterTemplateVO).ToString() + " 出现重复的ID " + element.monsterID);
			}
			else
			{
				//加入字典中
				dict.Add(element.monsterID , element);
			}                
		}
	}
	
	
	public static MonsterTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		// The lazy rebuild uses instance, so Init must have been called on some object before a
		// lookup that follows Clear.
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(MonsterTemplateVO).ToString());
			
            return null;
		}                
	}
}
