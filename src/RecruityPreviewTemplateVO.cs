/*
 * Holds a serializable record of three int fields; any relation between the IDs is up to the code
 * that reads them.
 */
using System;

[Serializable]
public class RecruityPreviewTemplateVO
{
	public int ID;
	public int recruitType;
	public int heroId;
}
