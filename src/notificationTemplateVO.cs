/*
 * Holds a serializable notification record; parameter is long, and title and content are string
 * IDs.
 */
using System;

[Serializable]
public class notificationTemplateVO
{
	public int Id;

	public int type;

	public long parameter;

	public int checkinnum;

	public int round;

	public string titleid;

	public string contentid;
}
