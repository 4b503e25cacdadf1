/*
 * Builds a static lookup from clipID to AnimationTemplateVO. The array that CreateArray allocates
 * and returns is the one Init indexes into the shared dictionary, and Init also records this
 * object as instance. GetTemplateVO reads from that dictionary and rebuilds it after Clear.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class AnimationTemplateVODataCenter : StaticDataCenterBase
{
	
	public AnimationTemplateVO[] array;
	
	private static Dictionary<System.Int32,AnimationTemplateVO> dict;
		
	public static AnimationTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new AnimationTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,AnimationTemplateVO>();
        }else{
			dict.Clear();
		}
		
		// On a repeated clipID the first element is kept and each later one is only logged.
		foreach(AnimationTemplateVO element in array){
			if(dict.ContainsKey(element.clipID))
			{
				UnityEngine.Debug.LogError(typeof(AnimationTemplateVO).ToString() + " 出现重复的ID " + element.clipID);
			}
			else
			{
				//加入字典中
				dict.Add(element.clipID , element);
			}                
		}
	}
	
	
	/// <summary>
	/// The id argument is a clipID. With must false, a miss returns null silently.
	/// </summary>
	public static AnimationTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(AnimationTemplateVO).ToString());
			
            return null;
		}                
	}
}
