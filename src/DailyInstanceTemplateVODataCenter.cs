/*
 * Serves this table's rows by ID. The array CreateArray allocates is indexed by Init into a
 * dictionary shared by all instances. GetTemplateVO answers from that dictionary and rebuilds it
 * through the stored instance if Clear has nulled it.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class DailyInstanceTemplateVODataCenter : StaticDataCenterBase
{
	
	public DailyInstanceTemplateVO[] array;
	
	private static Dictionary<System.Int32,DailyInstanceTemplateVO> dict;
		
	public static DailyInstanceTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new DailyInstanceTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,DailyInstanceTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(DailyInstanceTemplateVO element in array){
			if(dict.ContainsKey(element.ID))
			{
				UnityEngine.Debug.LogError(typeof(DailyInstanceTemplateVO).ToString() + " 出现重复的ID " + element.ID);
			}
			else
			{
				//加入字典中
				dict.Add(element.ID , element);
			}                
		}
	}
	
	
	/// <summary>
	/// A missing id returns null, logged only when must is true; after Clear the next call rebuilds
	/// the dictionary from the array kept on instance.
	/// </summary>
	public static DailyInstanceTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(DailyInstanceTemplateVO).ToString());
			
            return null;
		}                
	}
}
