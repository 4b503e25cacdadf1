/*
 * Serializable draw entry: awardGrade with its string type ID, an awardType, awardID and awardNum
 * reward, a rewardContentID string, drawNum and weight.
 */
using System;
[Serializable]
public class LuckDrawTemplateVO
{
	public int awardGrade;
	
	public string awardGradeTypeID;
	
	public int awardType;
	
	public int awardID;
	
	public int awardNum;
	
	public string rewardContentID;
	
	public int drawNum;
    /// <summary>
    /// wight
    /// </summary>
    public int weight;
}
