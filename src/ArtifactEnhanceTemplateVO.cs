using System;
using FengBao_StaticData;

/// <summary>
/// Artifact enhance step with two parameters.
/// </summary>
[Serializable]
public class ArtifactEnhanceTemplateVO
{
	/// <summary>
	///  编号
	/// </summary>
 	public Int32 ID;
	/// <summary>
	///  参数1
	/// </summary>
 	public Int32 num;
	/// <summary>
	///  参数2
	/// </summary>
 	public Int32 value;
}
