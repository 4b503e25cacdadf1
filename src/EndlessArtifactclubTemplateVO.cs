using System;
/// <summary>
/// Artifact setup per level; each of the four slots points at a refine row by its succinctId.
/// </summary>
[System.Serializable]
public class EndlessArtifactclubTemplateVO
{
	/// <summary>
	/// ID标识
	/// </summary>
	public int iD;

	/// <summary>
	/// 法宝等级
	/// </summary>
	public int artifactlv;

	/// <summary>
	/// 孔位1
	/// </summary>
	public int succinctId1;

	/// <summary>
	/// 孔位2
	/// </summary>
	public int succinctId2;

	/// <summary>
	/// 孔位3
	/// </summary>
	public int succinctId3;

	/// <summary>
	/// 孔位4
	/// </summary>
	public int succinctId4;
}
