/*
 * Holds a serializable pair of an int ID and a string text.
 */
using System;

[Serializable]
public class ThanksTemplateVO
{
	public int thanksID;
	public string thanksDes;
}
