/// <summary>
/// 通天副本排行榜的一行: the player's place, name and score.
/// </summary>
public class WarhighestRankItemCtrl : UISuperGridItemCtrl
{
	public UILabel rankLabel;
	public UILabel nameLabel;
	public UILabel scoreLabel;

	public override void SetInfo(UISuperGridItemInfo data)
	{
		WarhighestRankBean rankData = (WarhighestRankBean)data.mDataBase;
		rankLabel.text = rankData.rank.ToString();
		nameLabel.text = rankData.name;
		scoreLabel.text = rankData.score.ToString();
	}
}
