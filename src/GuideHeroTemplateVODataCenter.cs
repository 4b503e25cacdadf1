/*
 * Indexes GuideHeroTemplateVO rows by heroID in a static dictionary. Init builds it from array and
 * sets instance. GetTemplateVO looks an id up, rebuilding through instance if Clear removed the
 * dictionary, and gives null for an unknown heroID.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class GuideHeroTemplateVODataCenter : StaticDataCenterBase
{
	
	public GuideHeroTemplateVO[] array;
	
	private static Dictionary<System.Int32,GuideHeroTemplateVO> dict;
		
	public static GuideHeroTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new GuideHeroTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,GuideHeroTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(GuideHeroTemplateVO element in array){
			// With heroIDs 10, 11, 10 the lookup holds two entries, and the second row with heroID
			// 10 only appears in the error log.
			if(dict.ContainsKey(element.heroID))
			{
				UnityEngine.Debug.LogError(typeof(GuideHeroTemplateVO).ToString() + " 出现重复的ID " + element.heroID);
			}
			else
			{
				//加入字典中
				dict.Add(element.heroID , element);
			}                
		}
	}
	
	
	public static GuideHeroTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			// The dictionary stores row references, so the returned object is the one held in
			// array.
			return dict[id];
		}else
		{
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(GuideHeroTemplateVO).ToString());
			
            return null;
		}                
	}
}
