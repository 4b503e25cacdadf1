/*
 * Maps artifactID to ArtifactTemplateVO rows. The loader fills the array CreateArray allocates,
 * and Init indexes it by artifactID in a static dictionary. GetTemplateVO looks up there and
 * re-runs Init through instance when Clear has dropped the dictionary.
 */
using System;
using System.Collections.Generic;
using TDLib.Model;
using TDLib.Data;
public class ArtifactTemplateVODataCenter : StaticDataCenterBase
{
	
	public ArtifactTemplateVO[] array;
	
	private static Dictionary<System.Int32,ArtifactTemplateVO> dict;
		
	public static ArtifactTemplateVODataCenter instance;

	public override	object[] CreateArray(int arrayNum){
		array = new ArtifactTemplateVO[arrayNum];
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
			dict = new Dictionary<System.Int32,ArtifactTemplateVO>();
        }else{
			dict.Clear();
		}
		
		foreach(ArtifactTemplateVO element in array){
			// The key is artifactID, so the id passed to GetTemplateVO must be an artifactID.
			// Repeats are logged and the first row is kept.
			if(dict.ContainsKey(element.artifactID))
			{
				UnityEngine.Debug.LogError(typeof(ArtifactTemplateVO).ToString() + " 出现重复的ID " + element.artifactID);
			}
			else
			{
				//加入字典中
				dict.Add(element.artifactID , element);
			}                
		}
	}
	
	
	public static ArtifactTemplateVO GetTemplateVO(System.Int32 id, bool must = true){
		if(dict == null){
			instance.Init();
        }
		
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}else
		{
            // A miss returns null either way, so callers must check the result.
            if (must)
			    UnityEngine.Debug.LogError("Id=" + id + " isn't found in " + typeof(ArtifactTemplateVO).ToString());
			
            return null;
		}                
	}
}
