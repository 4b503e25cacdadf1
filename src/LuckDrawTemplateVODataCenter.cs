/*
 * Keys LuckDrawTemplateVO rows in a static dictionary for id lookups. CreateArray allocates the
 * array, and Init fills the dictionary from it and sets instance to this object. GetTemplateVO
 * looks up the requested id, re-running Init through instance whenever Clear has set the
 * dictionary to null.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class LuckDrawTemplateVODataCenter : StaticDataCenterBase
{
	
	public LuckDrawTemplateVO[] array;
	
	private static Dictionary<System.Int32,LuckDrawTemplateVO> dict;
		
	public static LuckDrawTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new LuckDrawTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,LuckDrawTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(LuckDrawTemplateVO element in array){
			// The key here is awardGrade, so the id passed to GetTemplateVO is matched against
			// that field; two rows with grade 3 keep only the first.
			if(dict.ContainsKey(element.awardGrade))
			{
				UnityEngine.Debug.LogError(typeof(LuckDrawTemplateVO).ToString() + " 出现重复的ID " + element.awardGrade);
			}
			else
			{
				//加入字典中
				dict.Add(element.awardGrade , element);
			}                
		}
	}
	
	
	public static LuckDrawTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(LuckDrawTemplateVO).ToString());
			
            return null;
		}                
	}
}
