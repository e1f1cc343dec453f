/*
 * Serializable row of a resume number with start and end times held as long.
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
