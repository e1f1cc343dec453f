/*
 * Stores its starting local x in PosX and its width in sizeX (from a UILabel, else a UISprite,
 * else a fixed value), which a row layout reads before moving it with SetNewPos.
 */
using UnityEngine;

public class AnchorChild : MonoBehaviour 
{
	public float PosX;
	public float sizeX;

	void Awake()
	{


		PosX = transform.localPosition.x;
		SetNewValue ();
	}

	public void SetPos()
	{
		SetNewValue ();

	}	

	void SetNewValue()
	{
		if (GetComponent<UILabel>( ) != null) 
		{
			sizeX = GetComponent<UILabel> ().localSize.x;
		}
		else if (GetComponent<UISprite>( ) != null) 
		{
			sizeX = GetComponent<UISprite> ().localSize.x;
		}
		else
		{
			sizeX = 205f;
		}

	}
	public void SetNewPos(float px)
	{
		transform.localPosition = new Vector3 (px, transform.localPosition.y, transform.localPosition.z);
	}



}
