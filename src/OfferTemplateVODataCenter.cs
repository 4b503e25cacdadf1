/*
 * Indexes OfferTemplateVO rows by offerID in a static dictionary for id lookup. CreateArray
 * allocates the array, and Init builds the dictionary from it and sets instance to this object.
 * GetTemplateVO reads the dictionary and rebuilds it through instance when Clear has dropped it.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class OfferTemplateVODataCenter : StaticDataCenterBase
{
	
	public OfferTemplateVO[] array;
	
	private static Dictionary<System.Int32,OfferTemplateVO> dict;
		
	public static OfferTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new OfferTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,OfferTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(OfferTemplateVO element in array){
			if(dict.ContainsKey(element.offerID))
			{
				UnityEngine.Debug.LogError(typeof(OfferTemplateVO).ToString() + " 出现重复的ID " + element.offerID);
			}
			else
			{
				//加入字典中
				dict.Add(element.offerID , element);
			}                
		}
	}
	
	
	public static OfferTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		// This depends on instance having been set by an earlier Init, as that object's array is
		// what gets reloaded.
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(OfferTemplateVO).ToString());
			
            return null;
		}                
	}
}
