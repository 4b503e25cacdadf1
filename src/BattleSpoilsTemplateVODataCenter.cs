/*
 * Maps spoilsID to BattleSpoilsTemplateVO rows. The loader fills the array from CreateArray, and
 * Init indexes it by spoilsID in a static dictionary. Clear sets that dictionary to null, and
 * GetTemplateVO rebuilds it through instance before looking up.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class BattleSpoilsTemplateVODataCenter : StaticDataCenterBase
{
	
	public BattleSpoilsTemplateVO[] array;
	
	private static Dictionary<System.Int32,BattleSpoilsTemplateVO> dict;
		
	public static BattleSpoilsTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new BattleSpoilsTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,BattleSpoilsTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(BattleSpoilsTemplateVO element in array){
			// Keyed by spoilsID, so lookups must pass a spoilsID. A repeat is logged and skipped,
			// and the first row for it stays.
			if(dict.ContainsKey(element.spoilsID))
			{
				UnityEngine.Debug.LogError(typeof(BattleSpoilsTemplateVO).ToString() + " 出现重复的ID " + element.spoilsID);
			}
			else
			{
				//加入字典中
				dict.Add(element.spoilsID , element);
			}                
		}
	}
	
	
	public static BattleSpoilsTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            // A miss returns null, with this error logged only when must is true.
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(BattleSpoilsTemplateVO).ToString());
			
            return null;
		}                
	}
}
