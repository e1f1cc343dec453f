/*
 * Serializable row of per-level material and money costs with an onOff int.
 */
using System;

[Serializable]
public class heroExpTemplateVO
{
	public int lv;
	public int materialType;
	public int materialID;
	public int material;
	public int onOff;
	public int spendMoney;
}
