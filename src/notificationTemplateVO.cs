/*
 * Serializable row of a type, a long parameter, counts, and title and content with their ids.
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
	public string title;
	public string titleid;
	public string content;
	public string contentid;
}
