/*
 * Shows the action menu over the selected tower's hero and keeps a floating level-up button above
 * every other hero that can level up. Show stores the sell callback target and calls
 * ShowOperation, which makes the menu follow the hero through UIFollowMainCam. Each floating
 * button is a clone of heroLevelUp, kept in towerLvUpObjDic under its tower ID. LateUpdate
 * repositions the buttons every frame by projecting each hero's position into the UI camera. The
 * open tower's button is drawn by heroLevelUp itself, and its clone is hidden. Init must run
 * first, because Show returns early while instance is null.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleOperation : MonoBehaviour
{
	/// <summary>
	/// Screen offset passed to SetFollow, so the menu sits 123 units above the followed hero.
	/// </summary>
	public const float HERO_OPERATION_OFFSET_X = 0;
	public const float HERO_OPERATION_OFFSET_Y = 123;

	public GameObject followCam;
	public GameObject heroSell;
	public GameObject heroSetGuardPos;
	public Transform LvBtnsParent;
	public GameObject heroLevelUp;
	/// <summary>
	/// Taken from the heroLevelUp object in Init; ShowOperation stops it so the menu's own button
	/// does not play the effect.
	/// </summary>
	private UIParticleEffect heroLevelUpBtnEffect;
	public UILabel labelLevelUp;

	private UIFollowMainCam uiFollowCam;
	private Animation uiAnimAppear;
	/// <summary>
	/// Set by Show and used by OnHeroSell as the target of the OnHeroSellClick message.
	/// </summary>
	private GameObject callbackGo = null;


	/// <summary>
	/// Maps a tower ID to its cloned level-up button. SetLvBtn keeps at most one clone per tower
	/// and destroys a clone whenever it removes the entry.
	/// </summary>
	private Dictionary<int, GameObject> towerLvUpObjDic = new Dictionary<int, GameObject>();

	public static BattleOperation instance;

	/// <summary>
	/// The tower whose menu is open. setLvBtnVisable draws this tower's state on heroLevelUp rather
	/// than on its clone.
	/// </summary>
	private TowerCtrl crtTower = null;
	/// <summary>
	/// Cost label found under the heroLevelUp object; it is assigned only when setLvBtnVisable
	/// handles the open tower.
	/// </summary>
	private UILabel costNum;
	private const int CheckFrameMax = 10;
	private int checkFrameCount = 0;

	public BattleOperation()
	{
	}

	public void Init()
	{
		gameObject.SetActive(true);
		instance = this;
		uiFollowCam = followCam.GetComponent<UIFollowMainCam>();
		uiAnimAppear = GetComponent<Animation>();
		followCam.SetActive(false);

		heroLevelUp.SetActive(false);
		UIEventListener.Get(heroLevelUp).onClick = OnHeroLevelUp;

		checkFrameCount = CheckFrameMax;

		InitLvBtn();

		if (heroLevelUpBtnEffect == null) {
			heroLevelUpBtnEffect = heroLevelUp.GetComponent<UIParticleEffect>();
		}
	}

	private void OnDestroy()
	{
		instance = null;
	}
	
	/// <summary>
	/// A selected hero with heroKey &lt;= 0 clears the selection instead of opening the menu.
	/// </summary>
	public static void Show( GameObject go )
	{
		if (instance == null)
		{
			return;
		}

		if (TowerCtrl.selectedTower != null && TowerCtrl.selectedTower.myHero != null) 
		{
			if(TowerCtrl.selectedTower.myHero.heroKey <= 0)
			{
				TowerCtrl.ClearSelectTower();
				return;
			}

			instance.callbackGo = go;
			instance.ShowOperation(TowerCtrl.selectedTower);
		}
		else
		{
			Debug.LogError("BattleOperation.Show HeroAI = null or HeroAI.TowerCtrl = null.");
		}
	}

	public void ShowOperation(TowerCtrl tower)
	{
		crtTower = tower;

		uiFollowCam.SetFollow(tower.myHero.transform, HERO_OPERATION_OFFSET_X, HERO_OPERATION_OFFSET_Y);
		
		if (tower.myHero.isMelee)
		{
			// A melee hero gets a guard-position attempt as soon as its menu opens.
			TowerCtrl.selectedTower.TrySetGuardPos();
		}

		// During the beginners' guide, the listed waves return here, so followCam is never
		// activated and the sell and level-up buttons are not refreshed.
		if(!BeginnersGuideLogic.IsBeginnersGuideFinished())
		{
			if ( Main.waveID == 100001  || Main.waveID == 10101  || Main.waveID == 10102  ||  Main.waveID == 10103    )
				return;				
		}

		heroSell.SetActive(tower.myHero.heroKey > 0);
		setLvBtnVisable(tower.towerID, heroLevelUp);

		if (heroLevelUpBtnEffect != null) 
		{
			heroLevelUpBtnEffect.Stop();
		}

		followCam.SetActive(true);
		// Stopping before Play restarts the appear animation from its first frame, even when the
		// menu is already showing.
		uiAnimAppear.Stop();
		uiAnimAppear.Play();
	}
	public void Hide()
	{
		if (instance == null)
		{
			return;
		}

		instance.followCam.SetActive(false);

		crtTower = null;
	}

	public static void RefreshLevelUp()
	{
	}

	/// <summary>
	/// Only a hero that passes CanLevelUp is sent to LevelManagerBattle.HeroLevelUp. A false result
	/// there shows the not-enough-resource tip.
	/// </summary>
	public void OnLevelUp(int towerId)
	{
	    TowerCtrl tower = LevelManagerBattle.GetTowerByTowerId(towerId);
		if(tower == null)
		    return;

		bool levelUp = tower.myHero.CanLevelUp();
		if(levelUp)
		{
			tower.SelectTower(true);

			if (LevelManagerBattle.instance.HeroLevelUp())
			{
				AudioMgr.PlaySound(AudioSoundId.HERO_LVUP);

				// After a successful level-up, a hero that cannot go further loses its floating
				// clone through SetLvBtn with no button; otherwise the label shows the next cost.
				if (!tower.myHero.CanLevelUp())
				{
					SetLvBtn(towerId);
				}
				else
				{
					costNum.text = tower.myHero.GetLevelUpRes(0).ToString();
				}
			}
			else 
			{
				UIPopTipsManager.PopText(StormLocalization.Get("hero_no_enough_resource"));
				//popup insufficient tips 
			}
		}
		else
		{
		    UIPopTipsManager.PopText(StormLocalization.Get("battle_cannot_levelup_tip"));
			//cannot levelup tips
		}
	}

	public void OnSetGuardPos()
	{
		if(TowerCtrl.selectedTower == null)
            return;

		if(TowerCtrl.selectedTower.TrySetGuardPos())
		{
			// The menu closes only when a guard position was actually set.
			followCam.SetActive(false);
		}
	}

	public void OnHeroSell()
	{
		if ( TowerCtrl.selectedTower == null || TowerCtrl.selectedTower.myHero == null)
		{
		    return;
		}
		followCam.SetActive(false);

		callbackGo.SendMessage("OnHeroSellClick");
	}

    public void OnHeroLevelUp(GameObject go)
    {
        if (crtTower == null)
            return;
        
        OnLevelUp(crtTower.towerID);

        // Redraws heroLevelUp after the attempt, so its gray state and cost match the resources
        // left.
        setLvBtnVisable(crtTower.towerID, heroLevelUp);
    }
    


	/// <summary>
	/// Rebuilds from scratch: every existing clone is destroyed, then one clone is made for each
	/// hero that can level up now.
	/// </summary>
	public void InitLvBtn()
	{
		if (LevelManagerBattle.towerCtrlList == null)
			return;		

		foreach (var go in towerLvUpObjDic.Values) 
		{
			GameObject.Destroy(go);			
		}
		towerLvUpObjDic.Clear();

		foreach (TowerCtrl t in LevelManagerBattle.towerCtrlList) 
		{
            if (t.myHero != null && t.myHero.CanLevelUp())
			{
				OnHeroSendRefreshLvBtn (t.towerID);
			}
		}
	}

	public void OnHeroSendRefreshLvBtn(int towerId)
	{
		// A tower that already has a clone is skipped, which keeps the dictionary at one button
		// per tower.
		if (!towerLvUpObjDic.ContainsKey (towerId)) {
		    TowerCtrl tower = LevelManagerBattle.GetTowerByTowerId(towerId);
		    if (tower == null || tower.myHero == null || !tower.myHero.CanLevelUp())
		    {
		        return;
		    }

			var lvBtn = GameObject.Instantiate (heroLevelUp.gameObject) as GameObject;
			if (lvBtn != null) {
				// Turning off every child leaves only the root sprite, so a clone shows no cost
				// label.
				for (int i = 0; i < lvBtn.transform.childCount; i++)
				{
					lvBtn.transform.GetChild(i).gameObject.SetActive(false);
				}

				lvBtn.transform.parent = this.LvBtnsParent;
				lvBtn.transform.localScale = Vector3.one;

				var effect = lvBtn.GetComponent<UIParticleEffect>();
				if(effect != null)
				{
					effect.Play();
				}


				this.setLvBtnVisable (towerId, lvBtn);

		        // The handler captures this towerId, so each clone levels up its own tower, not
		        // the currently open one.
		        UIEventListener.Get(lvBtn).onClick = delegate(GameObject go)
		        {
		            OnLevelUp(towerId);
		        };

				SetLvBtn (towerId, lvBtn);
			}
		}
	}
	public void OnHeroSellRefreshLvBtn(int towerId)
	{
		SetLvBtn (towerId);

	}

	/// <summary>
	/// With no button given, an existing entry is destroyed and removed. A button given for a tower
	/// that already has an entry is neither stored nor destroyed. A new button is stored and then
	/// all buttons are repositioned.
	/// </summary>
	public void SetLvBtn(int towerId, GameObject btn = null)
	{
		if (towerLvUpObjDic.ContainsKey(towerId)) 
		{
			if(btn == null ) 
			{
				GameObject.Destroy (towerLvUpObjDic[towerId]);
				towerLvUpObjDic.Remove (towerId);					
			}
			return;
		} 

		if (btn != null)
		{
			towerLvUpObjDic.Add (towerId, btn);		
			this.LvBtnsFollowMainCam ();		
		}
		else 
		{
			this.LvBtnsFollowMainCam ();		
		}	
	}

	/// <summary>
	/// Runs after the frame's movement, so the buttons follow heroes that moved this frame.
	/// </summary>
	private void LateUpdate()
	{
		if (towerLvUpObjDic != null) 
		{
			this.LvBtnsFollowMainCam ();
		}
	}

	public void LvBtnsFollowMainCam()
	{
		// Walks a copy because setLvBtnVisable can remove entries through SetLvBtn while the loop
		// runs.
		foreach (KeyValuePair<int, GameObject > pair in new List<KeyValuePair<int, GameObject>>(towerLvUpObjDic)) {
			this.setLvBtnVisable (pair.Key, pair.Value);			
		}
	}

	private void setLvBtnVisable(int towerId, GameObject lvBtn)
	{
		if (lvBtn == null)
			return;

	    TowerCtrl tower = LevelManagerBattle.GetTowerByTowerId(towerId);
		if (tower != null && tower.myHero != null && tower.myHero.heroTemp != null)
		{
		    if (!tower.myHero.IsAlive())
		    {
		        // This removes the entry; LvBtnsFollowMainCam iterates a copy of the
		        // dictionary, so its loop carries on.
		        SetLvBtn(towerId);
		        return;
		    }

			GameObject btnSource = null;
		    if (tower == crtTower)
		    {
				btnSource = heroLevelUp;                
		        if (lvBtn != heroLevelUp)
		        {
		            lvBtn.SetActive(false);                    
		        }
		    }
		    else
		    {
				btnSource = lvBtn;
		    }

		    UISprite spLv = btnSource.GetComponent<UISprite>();
	
		    // Both conditions must hold. For example, 80 resources against a cost of 100 gives
		    // false even if CanLevelUp is true.
		    bool canLevelUp = (LevelManagerBattle.heroRes >= tower.myHero.GetLevelUpRes(0) && tower.myHero.CanLevelUp());
		    if (tower == crtTower)
		    {
		        Color32 color = canLevelUp ? new Color32(255,255,255,255) : new Color32(1,0,0,255);
		        
		        var components = btnSource.GetComponentsInChildren<UIWidget>();
		        costNum = btnSource.transform.Find("labelLevelUp").GetComponent<UILabel>();
		        btnSource.transform.parent = heroLevelUp.transform.parent;
		        btnSource.transform.localPosition = heroLevelUp.transform.localPosition;
		        btnSource.SetActive(true);
		        btnSource.GetComponent<UISprite>().gray = !canLevelUp;
		        // The root is skipped so it stays enabled and only turns gray. The child widgets
		        // are disabled and given the non-white tint when the hero cannot level up.
		        for (int i = 0; i < components.Length; i++)
		        {
		            if (components[i].gameObject == btnSource)
		            {
		                continue;
		            }

		            components[i].enabled = canLevelUp;
		            components[i].color = color;
		        }
		        costNum.text = tower.myHero.GetLevelUpRes(0).ToString();
		    }
		    else
		    {
		        if (canLevelUp)
		        {
		            btnSource.SetActive(true);
		            btnSource.transform.localScale = Vector3.one * 0.8f;
		            // The point 500 world units above the hero goes through the main camera to
		            // screen space, then back out through the UI camera. The z value comes from
		            // the panel's parent, so the button lies in the UI plane.
		            Vector3 pos = tower.myHero.transform.position;
		            pos.y += 500;
		            Vector3 screenPos = Camera.main.WorldToScreenPoint(pos);
		            pos = BattleTip.uiCamera.ScreenToWorldPoint(screenPos);

		            pos.z = this.transform.parent.position.z;
		            btnSource.GetComponent<UISprite>().gray = false;
		            btnSource.transform.parent = LvBtnsParent;
		            btnSource.transform.position = pos;

		           
		        }
		        else
		        {
		            btnSource.gameObject.SetActive(false);
		        }
		    }
		}
	}
	

	public void DiaableBattleOperation()
	{
		gameObject.SetActive(false);
	}
}
