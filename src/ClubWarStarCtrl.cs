/*
 * Draws a row of star sprites for a star count: positions below the count are filled and the rest
 * use the empty sprite. The one-argument form fills with the third sprite name. The two-argument
 * form fills with the second name and switches only the last filled star to the third when asked.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ClubWarStarCtrl : MonoBehaviour
{
	private const string SPRITE_NAME_GRAY			= "star_empty";
	private const string SPRITE_NAME_YELLOW			= "star_enemy";
	private const string SPRITE_NAME_GREEN			= "star_myself";

	private static string[] starNameArray			= new string[]
	{
		SPRITE_NAME_GRAY,
		SPRITE_NAME_YELLOW,
		SPRITE_NAME_GREEN,
	};

	public UISprite[] starSpriteArray;

	public void SetStar(int star)
	{
		for (int i = 0; i < starSpriteArray.Length; ++i)
		{
			UISprite sprite = starSpriteArray[i];
			// Example with three sprites and star 2: sprites 0 and 1 are filled and sprite 2 is
			// empty; a count above the sprite count fills all of them, and zero or below fills
			// none.
			if (i < star)
			{
				sprite.spriteName = starNameArray[2];
			}
			else
			{
				sprite.spriteName = starNameArray[0];
			}
		}
	}

	public void SetStar(int star, bool lastStarHighlight)
	{
		for (int i = 0; i < starSpriteArray.Length; ++i)
		{
			UISprite sprite = starSpriteArray[i];
			if (i < star)
			{
				// Example: star 3 with highlight gives index 2 the third name and indices 0 and 1
				// the second.
				if (i == star - 1 && lastStarHighlight)
				{
					sprite.spriteName = starNameArray[2];
				}
				else
				{
					sprite.spriteName = starNameArray[1];
				}
			}
			else
			{
				sprite.spriteName = starNameArray[0];
			}
		}
	}

}
