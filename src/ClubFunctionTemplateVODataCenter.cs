/*
 * Resolves ClubFunctionTemplateVO rows by functionID through a static dictionary. Rows arrive in
 * the array made by CreateArray, and Init indexes them and records this instance. GetTemplateVO
 * uses the index directly, or rebuilds it via Init on that instance once Clear has discarded it.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class ClubFunctionTemplateVODataCenter : StaticDataCenterBase
{
	
	public ClubFunctionTemplateVO[] array;
	
	private static Dictionary<System.Int32,ClubFunctionTemplateVO> dict;
		
	public static ClubFunctionTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new ClubFunctionTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,ClubFunctionTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(ClubFunctionTemplateVO element in array){
			// For functionIDs 10, 11, 10, the dictionary holds 10 and 11, and the third row is
			// only logged.
			if(dict.ContainsKey(element.functionID))
			{
				UnityEngine.Debug.LogError(typeof(ClubFunctionTemplateVO).ToString() + " 出现重复的ID " + element.functionID);
			}
			else
			{
				//加入字典中
				dict.Add(element.functionID , element);
			}                
		}
	}
	
	
	public static ClubFunctionTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            // Callers that pass must as false handle a null result themselves.
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(ClubFunctionTemplateVO).ToString());
			
            return null;
		}                
	}
}
