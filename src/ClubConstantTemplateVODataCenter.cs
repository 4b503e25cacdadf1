/*
 * Serves ClubConstantTemplateVO rows by clubConstID from a dictionary that all instances share.
 * The loader fills the array that CreateArray allocates, Init indexes it, and GetTemplateVO
 * answers from the index. After Clear, the next lookup rebuilds the index from the last instance's
 * array.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class ClubConstantTemplateVODataCenter : StaticDataCenterBase
{
	
	public ClubConstantTemplateVO[] array;
	
	private static Dictionary<System.Int32,ClubConstantTemplateVO> dict;
		
	public static ClubConstantTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new ClubConstantTemplateVO[arrayNum];
		return array;
	}
	
	public override void Clear(){
		if(dict != null){
			dict.Clear();
			dict = null;
		}
	}
	
	public override void Init(){
		// This instance becomes the source for every later lazy rebuild, so the array it holds
		// must already be filled.
		instance = this;
		if(dict == null){
			dict = new Dictionary<System.Int32,ClubConstantTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(ClubConstantTemplateVO element in array){
			// The first row with a given clubConstID is kept, and any repeat only produces an
			// error log.
			if(dict.ContainsKey(element.clubConstID))
			{
				UnityEngine.Debug.LogError(typeof(ClubConstantTemplateVO).ToString() + " 出现重复的ID " + element.clubConstID);
			}
			else
			{
				//加入字典中
				dict.Add(element.clubConstID , element);
			}                
		}
	}
	
	
	public static ClubConstantTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(ClubConstantTemplateVO).ToString());
			
            return null;
		}                
	}
}
