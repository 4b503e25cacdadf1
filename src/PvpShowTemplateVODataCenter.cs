/*
 * Indexes PvpShowTemplateVO rows by showID. The loader fills the array from CreateArray, Init
 * turns it into a static dictionary, and GetTemplateVO serves lookups from it.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class PvpShowTemplateVODataCenter : StaticDataCenterBase
{
	
	public PvpShowTemplateVO[] array;
	
	private static Dictionary<System.Int32,PvpShowTemplateVO> dict;
		
	public static PvpShowTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new PvpShowTemplateVO[arrayNum];
		return array;
	}
	
	public override void Clear(){
		if(dict != null){
			dict.Clear();
			dict = null;
		}
	}
	
	/// <summary>
	/// Calling Init again, from this or another instance, replaces instance. It also clears the
	/// shared dictionary and rebuilds it from this instance's array.
	/// </summary>
	public override void Init(){
		instance = this;
		if(dict == null){
			dict = new Dictionary<System.Int32,PvpShowTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(PvpShowTemplateVO element in array){
			if(dict.ContainsKey(element.showID))
			{
				UnityEngine.Debug.LogError(typeof(PvpShowTemplateVO).ToString() + " 出现重复的ID " + element.showID);
			}
			else
			{
				//加入字典中
				dict.Add(element.showID , element);
			}                
		}
	}
	
	
	public static PvpShowTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            // Misses always return null; the error is logged only when must is true.
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(PvpShowTemplateVO).ToString());
			
            return null;
		}                
	}
}
