using System;
/// <summary>
/// Club role permissions; each int flags whether the role may take that action.
/// </summary>
[Serializable]
public class JobTemplateVO
{
	/// <summary>
	/// 职位ID
	/// </summary>
	public int jobID;
	
	
	
	/// <summary>
	/// 职位名字ID
	/// </summary>
	public string nameID;
	
	
	
	/// <summary>
	/// 禅让
	/// </summary>
	public int demise;
	
	
	
	/// <summary>
	/// 竞选
	/// </summary>
	public int replace;
	
	
	
	/// <summary>
	/// 宣战
	/// </summary>
	public int declaration;
	
	
	
	/// <summary>
	/// 开除
	/// </summary>
	public int expel;
	
	
	
	/// <summary>
	/// 脱离俱乐部
	/// </summary>
	public int exit;
	
	
	
	/// <summary>
	/// 编辑公告
	/// </summary>
	public int notice;
	
	
	
	/// <summary>
	/// 个人俱乐部设置
	/// </summary>
	public int setup;
	
	
	
	/// <summary>
	/// 更改职位名称
	/// </summary>
	public int changeName;
	
	
	
	/// <summary>
	/// 同意入会
	/// </summary>
	public int agree;
	
	
	
	/// <summary>
	/// 拒绝入会
	/// </summary>
	public int refuse;
	
	
	
	/// <summary>
	/// 选择副本
	/// </summary>
	public int updateName;
	
	
	
	/// <summary>
	/// 挑战副本
	/// </summary>
	public int chooseCopy;
	
	
	
	/// <summary>
	/// 切换英雄
	/// </summary>
	public int changeHero;
	
	
	
	/// <summary>
	/// 提升
	/// </summary>
	public int appoint;
	
	
	
	/// <summary>
	/// 降职
	/// </summary>
	public int demotion;
	
	
	
	/// <summary>
	/// 解散
	/// </summary>
	public int dissolution;
	
	
	
	/// <summary>
	/// 竞选刷新时间
	/// </summary>
	public int replacetime;
}
