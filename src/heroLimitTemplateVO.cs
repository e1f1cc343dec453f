/*
 * Serializable row tying a star and grades pair to a level limit.
 */
using System;

[Serializable]
public class heroLimitTemplateVO
{
	public int id;
	public int star;
	public int grades;
	public int levelLimit;
}
