/*
 * Keeps the SaleList rows in array and serves them by saleID through a static dictionary.
 * CreateArray sizes the array, Init fills the dictionary from it, Clear drops the dictionary, and
 * GetTemplateVO rebuilds it through instance when it is null.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class SaleListDataCenter : StaticDataCenterBase
{
	
	public SaleList[] array;
	
	private static Dictionary<System.Int32,SaleList> dict;
		
	public static SaleListDataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new SaleList[arrayNum];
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
			dict = new Dictionary<System.Int32,SaleList>();
        }else{
			dict.Clear();
		}
		
		// On a repeated saleID the first row stays and later ones are only logged, so rows with
		// saleIDs 5, 5 give one entry.
		foreach(SaleList element in array){
			if(dict.ContainsKey(element.saleID))
			{
				UnityEngine.Debug.LogError(typeof(SaleList).ToString() + " 出现重复的ID " + element.saleID);
			}
			else
			{
				//加入字典中
				dict.Add(element.saleID , element);
			}                
		}
	}
	
	
	public static SaleList GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(SaleList).ToString());
			
            return null;
		}                
	}
}
