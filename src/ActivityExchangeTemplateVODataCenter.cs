/*
 * Builds a static lookup from exchangeId to ActivityExchangeTemplateVO. The array that CreateArray
 * allocates and returns is the one Init indexes into the shared dictionary, and Init also records
 * this object as instance. GetTemplateVO reads from that dictionary and rebuilds it through
 * instance after Clear.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class ActivityExchangeTemplateVODataCenter : StaticDataCenterBase
{
	
	public ActivityExchangeTemplateVO[] array;
	
	private static Dictionary<System.Int32,ActivityExchangeTemplateVO> dict;
		
	public static ActivityExchangeTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new ActivityExchangeTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,ActivityExchangeTemplateVO>();
        }else{
			dict.Clear();
		}
		
		// On a repeated exchangeId the first element is kept and each later one is only logged.
		foreach(ActivityExchangeTemplateVO element in array){
			if(dict.ContainsKey(element.exchangeId))
			{
				UnityEngine.Debug.LogError(typeof(ActivityExchangeTemplateVO).ToString() + " 出现重复的ID " + element.exchangeId);
			}
			else
			{
				//加入字典中
				dict.Add(element.exchangeId , element);
			}                
		}
	}
	
	
	/// <summary>
	/// The id argument is matched against exchangeId, the key Init used. With must false, a miss
	/// returns null without logging.
	/// </summary>
	public static ActivityExchangeTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(ActivityExchangeTemplateVO).ToString());
			
            return null;
		}                
	}
}
