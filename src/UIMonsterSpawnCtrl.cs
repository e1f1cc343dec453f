/*
 * Marks a path entrance with a breathing arrow pointing toward it and a cooldown fill. SetEntrance
 * starts the fill full through ShowSpawnCD(0, 1). A click passes the marker's world position to
 * LevelManagerBattle.SpawnEnemyClicked.
 */
using UnityEngine;

public class UIMonsterSpawnCtrl : MonoBehaviour
{
	public const float BREATH_DURATION = 1.0f;

	public Transform transBreath;
	public Transform transArrow;
	public UISprite sprSpwanEnemyCD;
	public UILabel labelSpawnTime;

	public int entranceID = -1;

	public UIPointToMainCam pointToCam;

	void OnEnable()
	{
		UIAnimCenter.StartAnim(GetInstanceID(), transBreath, CurveMethod.Scale_Breath, BREATH_DURATION, null);
	}

	void OnDisable()
	{
		UIAnimCenter.StopAnim(GetInstanceID());
	}

	public UIMonsterSpawnCtrl Clone()
	{
		GameObject clone = GameObject.Instantiate(gameObject);
		clone.transform.parent = transform.parent;
		clone.transform.localScale = Vector3.one;
		// Unlike the end point clone, the copy keeps the source's active state.
		return clone.GetComponentInChildren<UIMonsterSpawnCtrl>(true);					
	}
	
	public void SetEntrance(PathEntranceMark mark)
	{
		entranceID = mark.id;
        
        pointToCam.SetPoint(mark.transform, 70f, 70f, transArrow);
		
        ShowSpawnCD(0,1);
	}

	private void OnClick()
	{
		if (LevelManagerBattle.instance != null)
		{
			LevelManagerBattle.instance.SpawnEnemyClicked(pointToCam.GetWorldPos());
		}
	}

	public bool ShowSpawnCD(int time, int duration)
	{	
		// Past the duration, the fill empties and the marker hides itself, returning false.
		if (time > duration)
		{
			sprSpwanEnemyCD.fillAmount = 0;
			gameObject.SetActive(false);
			return false;
		}

		if (!gameObject.activeInHierarchy)
		{
			gameObject.SetActive(true);
		}
		
		// The fill is the remaining fraction, e.g. time 3 of 10 gives 0.7.
		sprSpwanEnemyCD.fillAmount = (duration - time) * 1.0f / duration;
		return true;
	}
}
