/*
 * Shows a hero's star rank with a single sprite whose name encodes the count, rather than one
 * object per star. needEmptyStar switches to the second sprite set used for higher ranks.
 */
using UnityEngine;

[ExecuteInEditMode]
public class HeroStarQualityCtrl : MonoBehaviour 
{
	public bool needEmptyStar;
	public GameObject[] stars;
	public GameObject[] emptyStars;

	public GameObject bgImage;
	
	private string[] starSpriteName = new string[]{"herostar_01" , "herostar_02" , "herostar_03", "herostar_04", 
		"herostar_05" , "herostar_06" , "herostar_07" , "herostar_08" , "herostar_09" , "herostar_10"};

    private string[] emptyStarSpriteName = new string[] { "heroupstar_01", "heroupstar_02", "heroupstar_03", "heroupstar_04", "heroupstar_05"};

	private bool isInited = false;

	/// <summary>
	/// Only stars[0] is used. In normal mode counts 1 to 10 map to herostar_01 to herostar_10. With
	/// needEmptyStar, counts 6 to 10 map to heroupstar_01 to heroupstar_05, e.g. 7 gives index 1,
	/// heroupstar_02. Counts outside the range hide the sprite.
	/// </summary>
	public void SetStar(int starNum)
	{
		if(needEmptyStar)
		{
            if (stars.Length > 0 && (starNum - 5) > 0 && (starNum - 5 - 1) < emptyStarSpriteName.Length)
			{
				stars[0].SetActive(true);
                stars[0].GetComponent<UISprite>().spriteName = emptyStarSpriteName[(starNum - 5 - 1)];
			}
			else
			{
				stars[0].SetActive(false);
			}
		}
		else
		{
			if (stars.Length > 0 && starNum > 0 && (starNum - 1) < starSpriteName.Length)
			{
				stars [0].SetActive (true);
                stars [0].GetComponent<UISprite>().spriteName = starSpriteName[ (starNum - 1)];
	
			}
			else
			{
				stars[0].SetActive(false);
			}
		}
	}

    /// <summary>
    /// Greys every star object, not just the first.
    /// </summary>
    public void SetStarGrey(bool isGrey)
    {
        if (stars != null)
        {
            foreach (GameObject star in stars)
            {
                star.GetComponent<UISprite>().gray = isGrey;
            }
        }
    }
}
