/*
 * Holds a serializable record of an ID and resume count, plus a long start and end time.
 */
using System;

[Serializable]
public class strengthResumeTemplateVO
{
	public int ID;
	public int resumeNum;
	public long resumeStartTime;
	public long resumeEndTime;
}
