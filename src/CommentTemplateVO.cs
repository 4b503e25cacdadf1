/*
 * Serializable row: an id and three reward slots, each a type, ID and amount triple, laid out like
 * ActiveTemplateVO without the activeNum fields.
 */
using System;
using FengBao_StaticData;

[Serializable]
public class CommentTemplateVO
{
	public Int32 id;
	public Int32 itemRewardType1;
	public Int32 itemRewardID1;
	public Int32 itemRewardAmount1;
	public Int32 itemRewardType2;
	public Int32 itemRewardID2;
	public Int32 itemRewardAmount2;
	public Int32 itemRewardType3;
	public Int32 itemRewardID3;
	public Int32 itemRewardAmount3;
}
