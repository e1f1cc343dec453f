/*
 * Shows one star as lit or gray: setting IsShine activates exactly one of the two star objects and
 * stores the value the getter returns.
 */
using UnityEngine;

public class StarCtrl : MonoBehaviour {

	public GameObject objShineStar;
	public GameObject objGrayStar;

	private bool isShine;
	
	public bool IsShine
	{
		get
		{
			return isShine;
		}
		set
		{
			isShine = value;
			if (isShine)
			{
				objShineStar.SetActive(true);
				objGrayStar.SetActive(false);
			}
			else
			{
				objShineStar.SetActive(false);
				objGrayStar.SetActive(true);
			}
		}
	}
	
}
