using System;
using FengBao_StaticData;

/// <summary>
/// Artifact definition: owner hero, four models, skill change and four refine entry ids.
/// </summary>
[Serializable]
public class ArtifactTemplateVO
{
	public Int32 artifactID; // 神器ID
	public String artifactName; // 神器名称
	public Int32 ownHero; // 所属英雄
	public Int32 Icon; // 神器图标
	public String artifactDes; // 神器描述
	public Int32 basicgrade; // 神器初始品级
	public Int32 artifactModel1; // 神器模型1
	public Int32 artifactModel2; // 神器模型2
	public Int32 artifactModel3; // 神器模型3
	public Int32 artifactModel4; // 神器模型4
	public Int32 changeSkill; // 神器技能变动
	public Int32 changeSkillId; // 神器技能变动ID
	public Int32 succinctId1; // 简洁属性词条ID1
	public Int32 succinctId2; // 简洁属性词条ID2
	public Int32 succinctId3; // 简洁属性词条ID3
	public Int32 succinctId4; // 简洁属性词条ID4
}
