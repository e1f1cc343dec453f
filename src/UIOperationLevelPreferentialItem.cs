/// <summary>
/// Grid item for one level offer: it shows the template's reward icon and a button priced from
/// value, enabled only when the data center reports that level as available, and it sends the
/// template to the handler set on the grid with SendMessage when an enabled button is clicked.
/// </summary>
public class UIOperationLevelPreferentialItem : UISuperGridItemCtrl {

	public UIIconCtrl iconCtrl;
	public UIButton3 button;
	public LevelRecommendTemplateVO  levelRecTemp;
	private bool isAvaliable;

	public UIOperationLevelPreferentialItem () : base ()
	{
	}

	public override void SetInfo (UISuperGridItemInfo data)
	{
		levelRecTemp = data.mDataBase as LevelRecommendTemplateVO;
		if (levelRecTemp == null) {
			return;
		}
		if (iconCtrl != null) {
			iconCtrl.SetInfo (levelRecTemp.itemID, levelRecTemp.itemType, levelRecTemp.itemNum, null, true);
		}
		isAvaliable = OperationActivityDataCenter.IsLevelPreferentialItemAvaliable(levelRecTemp.level);
		if (button != null) {
			string ssss = StormLocalization.Get("Id_Op_LvPref_Button");
			button.label.text = string.Format(ssss, levelRecTemp.value);
			if (isAvaliable) {
				button.BeNormal();
			}
			else {
				button.BeDisabled();
			}
        }
	}

	public void OnBtnClick(){
		if (button != null && isAvaliable && handleObject != null && clickFunctionName != null) {
			handleObject.SendMessage (clickFunctionName, levelRecTemp);
		}
	}
}
