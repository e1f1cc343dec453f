/// <summary>
/// Serializable suit row with no behaviour: four equipid slots, then three tiers, each made of a
/// num field and four property and pronum pairs.
/// </summary>
[System.Serializable]
public class SuitTemplateVO {
	public int id;
	public string suitname;
	public string namelange;
	public int equipid1;
	public int equipid2;
	public int equipid3;
	public int equipid4;
	/// <summary>
	/// num1 heads tier one, and each property1x field pairs with the pronum1x field that shares its
	/// last digit.
	/// </summary>
	public int num1;
	public int property11;
	public int pronum11;
	public int property12;
	public int pronum12;
	public int property13;
	public int pronum13;
	public int property14;
	public int pronum14;
	public int num2;
	public int property21;
	public int pronum21;
	public int property22;
	public int pronum22;
	public int property23;
	public int pronum23;
	public int property24;
	public int pronum24;
	public int num3;
	public int property31;
	public int pronum31;
	public int property32;
	/// <summary>
	/// pronum32 is declared string, while every other pronum field is int.
	/// </summary>
	public string pronum32;
	public int property33;
	public int pronum33;
	public int property34;
	public int pronum34;
}
