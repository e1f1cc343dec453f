/*
 * Serializable record of thirteen fields, seven strings and six ints, with no logic; the string
 * and int fields alternate in runs rather than being grouped by type.
 */
using System;
using UnityEngine;


[Serializable]
public class EffectTemplateVO
{
	public int effectID;
	public int totalLen;
	public string bindRelease;
	public string release;
	public string bindFlight;
	public string flight;
	public string placement;
	public int flyType;
	public int flySpeed;
	public string hitDamage;
	public string hitCure;
	public int canResize;
	public int hitDamageStop;

}
