/*
 * Fetches ClubFeeTemplateVO rows by feeID. CreateArray sets up the array for the loader, and Init
 * indexes it into a static dictionary while recording this instance. GetTemplateVO answers from
 * that dictionary and rebuilds it through the instance after Clear.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class ClubFeeTemplateVODataCenter : StaticDataCenterBase
{
	
	public ClubFeeTemplateVO[] array;
	
	private static Dictionary<System.Int32,ClubFeeTemplateVO> dict;
		
	public static ClubFeeTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new ClubFeeTemplateVO[arrayNum];
		return array;
	}
	
	/// <summary>
	/// Setting dict to null is what makes the next GetTemplateVO call re-run Init.
	/// </summary>
	public override void Clear(){
		if(dict != null){
			dict.Clear();
			dict = null;
		}
	}
	
	public override void Init(){
		instance = this;
		if(dict == null){
			dict = new Dictionary<System.Int32,ClubFeeTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(ClubFeeTemplateVO element in array){
			// A duplicate feeID keeps its first row and logs the rest.
			if(dict.ContainsKey(element.feeID))
			{
				UnityEngine.Debug.LogError(typeof(ClubFeeTemplateVO).ToString() + " 出现重复的ID " + element.feeID);
			}
			else
			{
				//加入字典中
				dict.Add(element.feeID , element);
			}                
		}
	}
	
	
	public static ClubFeeTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(ClubFeeTemplateVO).ToString());
			
            return null;
		}                
	}
}
