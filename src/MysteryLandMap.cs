/*
 * Moves a marker across a board of point items and keeps the camera on it. InitMapData links each
 * scene item to its path template by point id, once. SetRolePos snaps the marker to a point, and
 * GoContinue lerps it to the next point over one second; at a fork, two flags appear instead and
 * the map waits for a flag click. When a move finishes, the marker's point becomes current, the
 * camera recentres over 0.3 s and the arrival callback receives the new point id.
 */
using UnityEngine;
using System.Collections.Generic;

public class MysteryLandMap : MonoBehaviour 
{
    public bool isTest;
	public Transform moveToy;
	private float moveToyDuration = 1f;
	public MyteryLandRoleAI roleAI;

    public List<MysteryLandMapItem> allItems = new List<MysteryLandMapItem>();

	public MysteryLandMapFlag leftFlag;
	public MysteryLandMapFlag rightFlag;

	public AnimationCurve scaleCurve;

	public MysteryLandMapCameraControl cameraCtrl;
	private float moveCameraDuration = 0.3f;
	
	private const int flagZ = -50;
	private int curPointId;
	private int nextPointId;
	private float moveToyTimer = 0;
	private float moveCameraTimer = 0;
	private bool isMoveToy = false;
	private bool isMoveCamera = false;
	private bool isInitMapData = false;
	private MysteryLandMapItem curItem;
	private MysteryLandMapItem nextItem;
	private IntDelegate playOverCallBack;
	private Dictionary<int, MysteryLandMapItem> mapDataDic = new Dictionary<int, MysteryLandMapItem>();

	public void InitMapData(IntDelegate callback)
	{
        // init flag
        SetFlagOff();
        playOverCallBack = callback;
        // The handler is passed by name as a string, so renaming OnFlagClickChoosePath means
        // changing this string too.
        cameraCtrl.InitCallBack(this.gameObject, "OnFlagClickChoosePath");
		
		roleAI.Init();
		
		// Flags, callback and role are reset on every open, but the item lookup is built only
		// once; a repeated point id keeps the first item.
		if(isInitMapData)
			return;

		// find all map items
		for(int i = 0; i < allItems.Count; i++)
		{
			int pointId = allItems[i].pointId;
			MysteryLandPathTemplateVO pathVO = MysteryLandPathTemplateVODataCenter.GetTemplateVO(pointId, true);
			allItems[i].pathVO = pathVO;

            if(!mapDataDic.ContainsKey(pointId))
            {
	            mapDataDic.Add(pointId, allItems[i]);
            }
		}

		isInitMapData = true;
	}

	public void SetRolePos(int curId)
	{
		curPointId = curId;
		// find seat
		curItem = GetItemByPointId(curId);
		if(curItem != null)
		{
			moveToy.position = curItem.transform.position;
		}
	}

	private MysteryLandMapItem GetItemByPointId(int pointId)
	{
		MysteryLandMapItem item;
		mapDataDic.TryGetValue(pointId, out item);

        // Unknown ids log an error and return null.
        if(item == null)
        {
            Debug.LogErrorFormat("point id = {0} is not exist", pointId);
        }

		return item;
	}

	public int GetNextPosId(int curId)
	{
		int nextId = 0;
		curItem = GetItemByPointId(curId);
		if(curItem != null)
		{
			moveToy.position = curItem.transform.position;
			if(curItem.pathVO != null)
			{
				// A single number is the next point and is returned. Otherwise the value is split
				// on '|' and 0 is returned, which stops GoContinue until a flag is clicked.
				if(!int.TryParse(curItem.pathVO.nextPointId, out nextId))
				{
					string[] nextIds = curItem.pathVO.nextPointId.Split('|');
					if(nextIds.Length > 1)
					{
						int leftId;
						int rightId;

						MysteryLandMapItem leftItem;
						MysteryLandMapItem rightItem;

						if(int.TryParse(nextIds[0], out leftId))
						{
							leftItem = GetItemByPointId(leftId);
							leftFlag.gameObject.SetActive(true);
							leftFlag.flagPointId = leftId;
							int tmpId;
							// The flag sits one point past the branch's first point when that
							// point has a single next id. For example, branch 5 whose next is 6
							// puts the flag on 6, while flagPointId stays 5.
							if(int.TryParse(leftItem.pathVO.nextPointId, out tmpId))
							{
								leftItem = GetItemByPointId(tmpId);
							}
							Vector3 leftPos = leftItem.transform.localPosition;
							leftPos.z = flagZ;
							leftFlag.transform.localPosition = leftPos;
						}

						if(int.TryParse(nextIds[1], out rightId))
						{
							rightItem = GetItemByPointId(rightId);
							rightFlag.gameObject.SetActive(true);
							rightFlag.flagPointId = rightId;
							int tmpId;
							if(int.TryParse(rightItem.pathVO.nextPointId, out tmpId))
							{
								rightItem = GetItemByPointId(tmpId);
							}
							Vector3 rightPos = rightItem.transform.localPosition;
							rightPos.z = flagZ;
							rightFlag.transform.localPosition = rightPos;
						}
					}
				}
			}
		}
		return nextId;
	}

	public void GoContinue()
	{
		nextPointId = GetNextPosId(curPointId);
		// 0 means a fork or no parsable next id, so nothing moves.
		if(nextPointId == 0)
            return;

		moveToyTimer = 0;
		isMoveToy = true;

		curItem = GetItemByPointId(curPointId);
		nextItem = GetItemByPointId(nextPointId);

		roleAI.Walk();
		SetToyLookPos();
	}

	public void InitCameraPos()
	{
		isMoveCamera = true;
		moveCameraTimer = 0;
	}

	private void OnFlagClickChoosePath(MysteryLandMapFlag flag)
	{
		SetFlagOff();

		nextPointId = flag.flagPointId;
		
		moveToyTimer = 0;
		isMoveToy = true;
		
		curItem = GetItemByPointId(curPointId);
		nextItem = GetItemByPointId(nextPointId);
		
		roleAI.Walk();
		SetToyLookPos();
	}

    private void SetFlagOff()
    {   
        leftFlag.gameObject.SetActive(false);
        rightFlag.gameObject.SetActive(false);
    }

    private void SetToyLookPos()
    {
        Vector3 forword = nextItem.transform.position - curItem.transform.position;
        // The angle from up to the move direction, negated when the direction points left: (1,1)
        // gives 45 and (-1,1) gives -45, applied as a Y rotation.
        float angle = Vector3.Angle(Vector3.up, forword);
        if(Vector3.Dot(forword, Vector3.right) < 0)
        {
            angle = -angle;
        }
        moveToy.transform.localEulerAngles = new Vector3(0, angle, 0);
    }

	void Update()
	{
        if(isTest)
        {
            // Clearing the flag makes the test step run only once.
            isTest = false;
            GoContinue();
        }

		UpdateToy();
		UpdateCamera();
	}

	private void UpdateToy()
	{
		if(!isMoveToy)
			return;

		moveToyTimer += Main.standardDeltaTime;

		// On arrival, curPointId advances before the callback runs, so a following GoContinue
		// starts from the new point.
		if(moveToyTimer > moveToyDuration)
		{
			isMoveToy = false;
			curPointId = nextPointId;
			roleAI.Idle();

			InitCameraPos();

			if(playOverCallBack != null)
			{
				playOverCallBack(nextPointId);
			}
		}
		else
		{
			// Fraction of the one-second move; for example, 0.25 s in places the marker a quarter
			// of the way along.
			float time = moveToyTimer / moveToyDuration;
			moveToy.position = GetMovePos(time);
		}
	}

	private void UpdateCamera()
	{
		if(!isMoveCamera)
			return;

		moveCameraTimer += Main.standardDeltaTime;

		if(moveCameraTimer > moveCameraDuration)
		{
			isMoveCamera = false;
		}
		else
		{
			float time = moveCameraTimer / moveCameraDuration;
			Vector3 cameraPos = cameraCtrl.myCamera.transform.localPosition;
			Vector3 togglePos = moveToy.localPosition;
			// Lerping from the camera's current position each frame with a rising fraction makes
			// it ease into the marker; z is pinned at -1000.
			Vector3 newCameraPos = Vector3.Lerp(cameraPos, togglePos, time);
			newCameraPos.z = -1000f;
			cameraCtrl.myCamera.transform.localPosition = newCameraPos;
			cameraCtrl.MoveCamera(Vector2.zero);
		}
	}

	private Vector3 GetMovePos(float time)
	{
        Vector3 curPos = curItem.transform.position;
        Vector3 nextPos = nextItem.transform.position;
		Vector3 finalPos = Vector3.Lerp(curPos, nextPos, time);
		
		return finalPos;
	}
}
