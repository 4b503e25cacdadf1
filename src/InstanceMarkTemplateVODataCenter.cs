/*
 * Maps InstanceMarkTemplateVO rows by instanceID into a static dictionary for id lookup.
 * CreateArray allocates the array and returns it, and Init rebuilds the dictionary from that array
 * and sets instance to this object. GetTemplateVO answers from the dictionary, calling
 * instance.Init to rebuild it whenever Clear has dropped it.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class InstanceMarkTemplateVODataCenter : StaticDataCenterBase
{
	
	public InstanceMarkTemplateVO[] array;
	
	private static Dictionary<System.Int32,InstanceMarkTemplateVO> dict;
		
	public static InstanceMarkTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new InstanceMarkTemplateVO[arrayNum];
		return array;
	}
	
	/// <summary>
	/// Setting dict to null, rather than only emptying it, is what makes the next GetTemplateVO
	/// call run Init again and reload from array.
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
			dict = new Dictionary<System.Int32,InstanceMarkTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(InstanceMarkTemplateVO element in array){
			if(dict.ContainsKey(element.instanceID))
			{
				UnityEngine.Debug.LogError(typeof(InstanceMarkTemplateVO).ToString() + " 出现重复的ID " + element.instanceID);
			}
			else
			{
				//加入字典中
				dict.Add(element.instanceID , element);
			}                
		}
	}
	
	
	public static InstanceMarkTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(InstanceMarkTemplateVO).ToString());
			
            return null;
		}                
	}
}
