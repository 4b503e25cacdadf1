using System;
using FengBao_StaticData;

/// <summary>
/// One animation clip with its frame count and up to three key frames.
/// </summary>
[Serializable]
public class AnimationTemplateVO
{
	/// <summary>
    /// 编号
	/// </summary>
 	public Int32 clipID;
	/// <summary>
    /// 动作名称
	/// </summary>
 	public String clipName;
	/// <summary>
    /// 动作总帧数
	/// </summary>
 	public Int32 totalLen;
	/// <summary>
    /// 关键帧1
	/// </summary>
 	public Int32 keyFrame1;
	/// <summary>
    /// 关键帧2
	/// </summary>
 	public Int32 keyFrame2;
	/// <summary>
    /// 关键帧3
	/// </summary>
 	public Int32 keyFrame3;
}
