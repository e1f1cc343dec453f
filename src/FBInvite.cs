/// <summary>
/// Data for one friend row in the invite list, including its check state.
/// </summary>
public class FBInvite
{
	public string fbId;

	public string fbName;

	public string gameUserId;

	public int physicalNum;

	public string fbPicture;

	public bool isCheck;
}
