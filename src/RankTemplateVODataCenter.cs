using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class RankTemplateVODataCenter : StaticDataCenterBase
{
	
	public RankTemplateVO[] array;
	
	private static Dictionary<System.Int32,RankTemplateVO> dict;
		
	public static RankTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new RankTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,RankTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(RankTemplateVO element in array){
			// A repeated rankID keeps the first row; later rows are logged and skipped.
			if(dict.ContainsKey(element.rankID))
			{
				UnityEngine.Debug.LogError(typeof(RankTemplateVO).ToString() + " 出现重复的ID " + element.rankID);
			}
			else
			{
				//加入字典中
				dict.Add(element.rankID , element);
			}                
		}
	}
	
	
	public static RankTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		// After Clear, the next lookup rebuilds the table from the last instance that ran Init.
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            // Unknown ids return null either way; must false only suppresses the log.
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(RankTemplateVO).ToString());
			
            return null;
		}                
	}
}
