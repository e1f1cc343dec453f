/// <summary>
/// Gathers the button sprite names used by the yellow diamond gift panels and items as constants;
/// those classes assign matching string literals directly.
/// </summary>
public class YellowDiamondSpriteName
{
	public const string btnIKnow = "btn_y_know";

	public const string btnGet = "btn_y_get";

	public const string btnYellowGet = "btn_y_getaward";

	public const string btnToBeYellow = "btn_y_kaitong";

	public const string btnToBeAnnualYellow = "btn_y_kaitongyear";

	public const string btnRenewYellow = "btn_y_xufei";

	public const string btnRenewAnnualYellow = "btn_y_xufeiyear";
}
