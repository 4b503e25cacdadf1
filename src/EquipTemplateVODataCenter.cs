/*
 * Indexes EquipTemplateVO rows by equipID. CreateArray allocates the row array and Init records
 * itself as instance, then fills a static dictionary from that array. GetTemplateVO reads the
 * dictionary and rebuilds it through instance once Clear has nulled it.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class EquipTemplateVODataCenter : StaticDataCenterBase
{
	
	public EquipTemplateVO[] array;
	
	private static Dictionary<System.Int32,EquipTemplateVO> dict;
		
	public static EquipTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		// The stored array itself is returned, so writes through this object[] result fill the
		// field that Init later reads.
		array = new EquipTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,EquipTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(EquipTemplateVO element in array){
			// The first row with a given equipID is kept, and later repeats are only logged.
			if(dict.ContainsKey(element.equipID))
			{
				UnityEngine.Debug.LogError(typeof(EquipTemplateVO).ToString() + " 出现重复的ID " + element.equipID);
			}
			else
			{
				//加入字典中
				dict.Add(element.equipID , element);
			}                
		}
	}
	
	
	public static EquipTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(EquipTemplateVO).ToString());
			
            return null;
		}                
	}
}
