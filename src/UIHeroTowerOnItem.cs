/*
 * One hero slot in a tower-hero list. SetData shows the hero's portrait and greys it if the
 * preloaded battle actor has no HP left. Clicking sends this item to msgReceiver's msgFunction.
 * Dragging loads the hero's model asynchronously and moves it with the pointer on the ground
 * plane. Releasing raycasts the Tower layer from the model's last screen position, selects the hit
 * tower and sends the same message. During the beginner guide only the slot the guide names can be
 * dragged, and only onto the guide's tower.
 */
using System;
using UnityEngine;

public class UIHeroTowerOnItem : MonoBehaviour
{
	public HeroPortraitCtrl		heroPortrait;
	public TowerHeroData		towerHeroData;
	/// <summary>
	/// Receives SendMessage(msgFunction, this) on a click or a successful drop.
	/// </summary>
	public GameObject			msgReceiver;
	public string				msgFunction;
	public int					thisIndex;
    public bool showUnlockLv = true;
	public bool					isLocked;
	public int					unlockLevel;
	private bool				isDead;
	private bool				isGuideCurryObj;
	private bool				tipsed;
	private bool				isPressItem;
	/// <summary>
	/// False for dead heroes or, during a guide step, for slots other than the guided one.
	/// </summary>
	private bool				canDrag					= true;
	public GameObject			modelParent;
	public GameObject			contentParent;
	/// <summary>
	/// Model that follows the drag; null whenever no drag is showing one.
	/// </summary>
	private GameObject			DragModel;
	private Vector3				world;
	/// <summary>
	/// Model's screen position, refreshed during the drag and reused as the drop ray's origin.
	/// </summary>
	private Vector3				screenpos;
	private bool						isBeginLoad;
	
	public void Init(int index, bool isLocked)
	{
		thisIndex		= index;
		this.isLocked	= isLocked;
		towerHeroData	= null;
		heroPortrait.gameObject.SetActive(false);
	}
	
	public void SetData(TowerHeroData data)
	{
		// A locked slot logs an error and keeps its previous content.
		if (isLocked)
		{
			Debug.LogError("This pos is locked");
			return;
		}
		
		// Resets the drag and death flags so state from the previous hero does not carry over.
		InitData();
		if (data != null)
		{
			towerHeroData = data;
			heroPortrait.gameObject.SetActive(true);
			heroPortrait.SetPortrait(towerHeroData.heroBean.skinList, towerHeroData.heroTemp, HeroDataCenter.GetHeroStarByHeroId((int)towerHeroData.heroBean.heroId), 0, 0, 0);
			heroPortrait.SetLevel((int)towerHeroData.heroBean.lv, "LV.");
			// Passes the ones digit of heroType, e.g. 23 gives 3.
			heroPortrait.SetCampToJob(towerHeroData.heroTemp.heroType % 10);
			//判断当前武将是否死亡
			ActorAIBase actor = LevelManagerBattle.instance.GetHeroActorInPreloadListByHeroKey(data.heroBean.key);
			// With no preloaded actor the slot stays draggable and not grey.
			if (actor != null && actor.actorInfo != null)
			{
				canDrag = actor.actorInfo.curHp > 0;				//武将死亡判定
				isDead = actor.actorInfo.curHp <= 0;				//武将死亡判定
				if(heroPortrait != null)
					heroPortrait.SetGrey(isDead);					//武将死亡灰色处理
			}
		}
		else
		{
			towerHeroData = null;
			heroPortrait.gameObject.SetActive(false);
		}
	}
	
	public void SetSelect(bool sel)
	{
	}
	
	private void OnSendHero()
	{
		if (msgReceiver != null && !string.IsNullOrEmpty(msgFunction))
		{
			FormationPanelHeroAttributeCtrl.isSelectHero = true;
			// With DontRequireReceiver, a receiver lacking msgFunction is skipped silently.
			msgReceiver.SendMessage(msgFunction, this, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void Awake()
	{
		UIEventListener.Get(gameObject).onClick		= OnClickItem;
		UIEventListener.Get(gameObject).onDrag		= OnDragItem;
		UIEventListener.Get(gameObject).onDragEnd	= OnDragItemEnd;
	}
	
	//点击事件
	private void OnClickItem(GameObject go)
	{
		if (isDead)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("ManAlreadyDead"));
		}
		else
		{
			OnSendHero();
		}
	}
	
	private void OnDragItem(GameObject go, Vector2 delta)
	{
		if (!BeginnersGuideLogic.IsBeginnersGuideFinished())
		{
			BeginnersGuideTemplateVO curTemp = BeginnersGuideLogic.GetCurGuideTemplate();
			// On guide steps with presentation 1, a slot with a GuideMountPointCtrl may be dragged
			// only if its id equals the step's finishArgument. The flag set here makes the drop
			// check the guide's tower.
			if (curTemp != null && curTemp.presentation == 1)
			{
				GuideMountPointCtrl guideMPCtrl = gameObject.GetComponent<GuideMountPointCtrl>();
				if (guideMPCtrl != null)
				{
					canDrag = guideMPCtrl.id == curTemp.finishArgument;
					isGuideCurryObj = true;
				}
			}
		}
		
		if (!canDrag)
		{
			// The dead tip shows once per drag; OnDragItemEnd clears tipsed.
			if (isDead && !tipsed)
			{
				UIPopTipsManager.PopText(StormLocalization.Get("ManAlreadyDead"));
				tipsed = true;
			}
			return;
		}
		// Marks the drag as live so the async model load can tell whether it is still wanted.
		isPressItem = true;
		if (DragModel == null)
		{
			LoadHeroModel();
		}
		else
		{
			RefreshModelPostion();
			// The model is hidden while the touch is still over this slot and shown once the
			// pointer leaves it.
			DragModel.gameObject.SetActive(UICamera.currentTouch.current != this.gameObject);
		}
	}
	
	private void RefreshModelPostion()
	{
		if (!canDrag)
		{
			return;
		}
		if (DragModel != null)
		{
			screenpos = Camera.main.WorldToScreenPoint(DragModel.transform.position);
			Vector3 posIn = Input.mousePosition;
			// world only changes while the left button is held; otherwise the model stays put. z
			// from the model's screen position keeps its depth, and y is forced to 0 to lay it on
			// the ground plane.
			if (Input.GetMouseButton(0))
			{
				posIn.z = screenpos.z;
				world = Camera.main.ScreenToWorldPoint(posIn);
				world.y = 0;
			}
			DragModel.transform.position = world;
		}
	}
	
	private void LoadHeroModel()
	{
		if (!canDrag)
		{
			return;
		}
		// Blocks a second load request while one is pending; isBeginLoad is cleared when the
		// asset load returns.
		if (isBeginLoad)
		{
			return;
		}
		if (DragModel == null && towerHeroData != null)
		{
			int modelId = HeroDataCenter.GetHeroModel(towerHeroData);
			// A model id of 0 skips loading, so the drag shows no model and a drop does nothing.
			if (modelId == 0)
			{
				return;
			}
			isBeginLoad = true;
			int temporaryId = 0;
			string p = InstanceMarkManager.GetAssetBundleNameByResourseId(modelId);
            AssetBundleLoader.GetInstance().LoadAsset(p, delegate(string assetName)
                                                      {
				// Cleared first so a failed or discarded load does not block the next drag.
				isBeginLoad = false;
				if (string.IsNullOrEmpty(assetName))
				{
					return;
				}
				// If the drag ended before the asset arrived, no model is created.
				if (!isPressItem)
				{
					return;
				}
				if (AssetBundleLoader.assets.ContainsKey(assetName))
				{
					UnityEngine.Object asset = AssetBundleLoader.assets[assetName];
					DragModel = UnityEngine.Object.Instantiate(asset, Vector3.zero, new Quaternion(0f, 0f, 0f, 0f)) as GameObject;
					DragModel.transform.parent = modelParent.transform;
					DragModel.transform.localScale = new Vector3(750, 750, 750);
					RefreshModelPostion();

					// Models from asset names starting with "temporaryAsset" are registered with
					// the loader as temporary.
					if (assetName.StartsWith("temporaryAsset"))
					{
						temporaryId = AssetBundleLoader.GetInstance().RegistTemporaryAsset(DragModel);
					}
					else
					{
						AssetBundleLoader.GetInstance().UnRegistTemporaryAsset(temporaryId);
					}
				}
				else
				{
					Debug.LogError(gameObject.name + " assets not ContainsKey " + assetName);
				}
			}, TemporaryAssetType.Model);
		}
	}
	
	private void OnDragItemEnd(GameObject go)
	{
		isPressItem = false;
		tipsed = false;
		
		// The press state is released even when the drag was refused.
		if (!canDrag)
		{
			return;
		}
		
		// A drop while the model is still loading does nothing; the pending callback then sees
		// isPressItem false and discards the asset.
		if (DragModel == null)
		{
			return;
		}
		Destroy(DragModel);
		DragModel = null;
		isBeginLoad = false;
		contentParent.SetActive(true);
		// The ray starts from the model's last screen position, not the pointer, and reaches up to
		// 50000 units against the Tower layer only.
		Ray ray = Camera.main.ScreenPointToRay(screenpos);
		RaycastHit hit;
		Physics.Raycast(ray, out hit, 50000, 1 << LayerMask.NameToLayer("Tower"));
		// With no hit, hit stays default and its collider is null.
		if (hit.collider == null)
		{
			return;
		}
		TowerCtrl towerCtrl = hit.collider.GetComponent<TowerCtrl>();
		if (towerCtrl != null)
		{
			if (isGuideCurryObj)
			{
				BeginnersGuideTemplateVO curTemp = BeginnersGuideLogic.GetCurGuideTemplate();
				if (curTemp != null && curTemp.presentation == 1)
				{
					BeginnersGuideTemplateVO nextGuideTemp = BeginnersGuideLogic.GetNextGuideTemplate();
					// The next step's finishArgument2 is split by 10000. For example, 20005 gives
					// 2 and tower id 5; that tower must match the drop target or the drop is
					// cancelled without selecting.
					if (nextGuideTemp != null && nextGuideTemp.finishArgument2 / 10000 == 2)
					{
						TowerCtrl correctTower = LevelManagerBattle.GetTowerByTowerId(nextGuideTemp.finishArgument2 % 10000);
						if (correctTower == null || correctTower.towerID != towerCtrl.towerID)
						{
							Debug.LogError("BeginnersGuide not findTower or wron tower");
							return;
						}
					}
				}
			}
			towerCtrl.SelectTower(true);
			OnSendHero();
		}
	}
	
	private void InitData()
	{
		canDrag = true;
		isDead = false;
		isGuideCurryObj = false;
		tipsed = false;
		isPressItem = false;
	}
}
