/*
 * Indexes notificationTemplateVO rows by their Id in a static dictionary. CreateArray allocates
 * the rows, Init indexes them and records instance, and GetTemplateVO returns the row for an Id,
 * or null. If Clear has nulled the dictionary, GetTemplateVO calls Init on instance first.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class notificationTemplateVODataCenter : StaticDataCenterBase
{
	
	public notificationTemplateVO[] array;
	
	private static Dictionary<System.Int32,notificationTemplateVO> dict;
		
	public static notificationTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new notificationTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,notificationTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(notificationTemplateVO element in array){
			// The key is the Id field; a repeat logs an error naming the type and Id, the row is
			// not added, and the earlier row remains.
			if(dict.ContainsKey(element.Id))
			{
				UnityEngine.Debug.LogError(typeof(notificationTemplateVO).ToString() + " 出现重复的ID " + element.Id);
			}
			else
			{
				//加入字典中
				dict.Add(element.Id , element);
			}                
		}
	}
	
	
	public static notificationTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(notificationTemplateVO).ToString());
			
            return null;
		}                
	}
}
