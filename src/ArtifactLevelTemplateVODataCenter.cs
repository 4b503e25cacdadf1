/*
 * Keeps the ArtifactLevelTemplateVO rows in a static dictionary keyed by artifactlv rather than an
 * ID field, so GetTemplateVO takes a level number. The loader fills the array made by CreateArray,
 * then Init builds the dictionary. Clear discards it until the next lookup or Init.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class ArtifactLevelTemplateVODataCenter : StaticDataCenterBase
{
	
	public ArtifactLevelTemplateVO[] array;
	
	private static Dictionary<System.Int32,ArtifactLevelTemplateVO> dict;
		
	public static ArtifactLevelTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new ArtifactLevelTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,ArtifactLevelTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(ArtifactLevelTemplateVO element in array){
			// A repeated artifactlv is logged and skipped, so the earlier row for that level
			// stays.
			if(dict.ContainsKey(element.artifactlv))
			{
				UnityEngine.Debug.LogError(typeof(ArtifactLevelTemplateVO).ToString() + " 出现重复的ID " + element.artifactlv);
			}
			else
			{
				//加入字典中
				dict.Add(element.artifactlv , element);
			}                
		}
	}
	
	
	public static ArtifactLevelTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            // A missing level returns null; must only decides whether an error is logged.
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(ArtifactLevelTemplateVO).ToString());
			
            return null;
		}                
	}
}
