/*
 * Maps ErrorTemplateVO rows to their errorCode for lookup. Init sets instance and refills a static
 * dictionary shared by all instances from array. GetTemplateVO answers from that dictionary,
 * rebuilding it through instance if Clear has dropped it.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class ErrorTemplateVODataCenter : StaticDataCenterBase
{
	
	public ErrorTemplateVO[] array;
	
	private static Dictionary<System.Int32,ErrorTemplateVO> dict;
		
	public static ErrorTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new ErrorTemplateVO[arrayNum];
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
		// A second Init reuses and empties the dictionary, so rows from an earlier array don't
		// linger.
		if(dict == null){
			dict = new Dictionary<System.Int32,ErrorTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(ErrorTemplateVO element in array){
			if(dict.ContainsKey(element.errorCode))
			{
				UnityEngine.Debug.LogError(typeof(ErrorTemplateVO).ToString() + " 出现重复的ID " + element.errorCode);
			}
			else
			{
				//加入字典中
				dict.Add(element.errorCode , element);
			}                
		}
	}
	
	
	public static ErrorTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		// An unknown code always yields null, and must only controls whether the miss is logged.
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(ErrorTemplateVO).ToString());
			
            return null;
		}                
	}
}
