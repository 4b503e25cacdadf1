/*
 * Indexes SkillPVEControlTemplateVO rows by skillID. Init has to run once the array is filled,
 * since it copies the rows into the static dictionary; GetTemplateVO runs it through instance
 * whenever the dictionary is null, as after Clear.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class SkillPVEControlTemplateVODataCenter : StaticDataCenterBase
{
	
	public SkillPVEControlTemplateVO[] array;
	
	private static Dictionary<System.Int32,SkillPVEControlTemplateVO> dict;
		
	public static SkillPVEControlTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new SkillPVEControlTemplateVO[arrayNum];
		return array;
	}
	
	public override void Clear(){
		if(dict != null){
			dict.Clear();
			dict = null;
		}
	}
	
	/// <summary>
	/// Clearing rather than replacing an existing dictionary means a second Init rebuilds the same
	/// shared object from this component's array.
	/// </summary>
	public override void Init(){
		instance = this;
		if(dict == null){
			dict = new Dictionary<System.Int32,SkillPVEControlTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(SkillPVEControlTemplateVO element in array){
			if(dict.ContainsKey(element.skillID))
			{
				UnityEngine.Debug.LogError(typeof(SkillPVEControlTemplateVO).ToString() + " 出现重复的ID " + element.skillID);
			}
			else
			{
				//加入字典中
				dict.Add(element.skillID , element);
			}                
		}
	}
	
	
	public static SkillPVEControlTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            // The miss is logged only when must is true; the result is null in both cases.
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(SkillPVEControlTemplateVO).ToString());
			
            return null;
		}                
	}
}
