/*
 * Serializable row: wave, open event and time, with speaker, showPos and textID strings.
 */
using System;
using FengBao_StaticData;

[Serializable]
public class BubbleDialogueTemplateVO
{
	public Int32 id;
	public Int32 wave;
	public Int32 openEvent;
	public Int32 openTime;
	public String speaker;
	public String showPos;
	public String textID;
}
