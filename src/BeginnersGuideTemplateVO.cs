/*
 * Serializable guide-step row: group and step IDs, open and finish events with two arguments each,
 * pause and forced flags, dialog and tip text IDs, and stop and continue IDs.
 */
using System;
using FengBao_StaticData;

[Serializable]
public class BeginnersGuideTemplateVO
{
	public Int32 ID;
	public Int32 groupID;
	public Int32 stepID;
	public Int32 isForced;
	public Int32 openEvent;
	public Int32 openArgument;
	public Int32 openArgument2;
	public Int32 finishEvent;
	public Int32 finishArgument;
	public Int32 finishArgument2;
	public Int32 presentation;
	public Int32 tipDialogID;
	public Int32 isPause;
	public Int32 stopGuideID;
	public Int32 goOnID;
	public Int32 flySign;
	public Int32 functionID;
	public Int32 autoFocus;
	public Int32 tipText;
}
