/*
 * Drives one hero-skill button in the battle UI. Each frame it works out a cast state from the
 * hero's life, stun, silence, invisibility, mana and cooldown, and shows or hides the cooldown
 * overlay, the mana markers and the ready effects to match. A touch starts a drag through
 * OnDragStart, OnDrag and OnDragEnd. For line-range skills the drag aims a direction line; for
 * point skills it moves a ground circle. On release the aim goes to InputManager to cast the
 * skill. The selected button, the dragging object, the tip label, the touch position and the
 * full-mana flag are static and shared by every instance, so only one button drags at a time and
 * Reset clears them for all.
 */
using System;
using UnityEngine;

public class BattleUISkillCtrl : MonoBehaviour
{
	/// <summary>
	/// Values held in castState; DisableSkill receives the raw numbers 3 to 6, which match DIE,
	/// DIZZ, SILENCE and NO_MANA.
	/// </summary>
	public const int CAST_STATE_NOSKILL = 0;
	public const int CAST_STATE_OK = 1;
	public const int CAST_STATE_CD = 2;
	public const int CAST_STATE_DIE = 3;
	public const int CAST_STATE_DIZZ = 4;
	public const int CAST_STATE_SILENCE = 5;
	public const int CAST_STATE_NO_MANA = 6;
	private const int ICON_ROUND_ID_DIFF = 10000;
	public UIImageCtrl imageIcon;
	public UILabel labelName;
	public UILabel labelCoolddown;
	public UISprite spriteCooldown;
	public UILabel labelConstMP;
	public UILabel labelConstMP2;
	public GameObject objFullConstMp;
	public GameObject objNotFullConstMp;
	public UIParticleEffect canCastEffect;
	public UIParticleEffect cdOkEffect;
	private int roleId;
	private int heroId;
	private SkillAIBase skillAIHero;
	private GameObject effectCD;
	public int castRadius;
	public int castAngle;
	private HeroAI myHero;
	private string heroName;
	/// <summary>
	/// Static, so selecting one button replaces any other selection; OnClick compares against it to
	/// toggle.
	/// </summary>
	public static BattleUISkillCtrl selectedSkillCtrl = null;
	/// <summary>
	/// Hero's screen position used as the aiming pivot; zero means not yet measured, and a
	/// RoatSkill call that finds it zero only measures it.
	/// </summary>
	private Vector3 rotateCenter = Vector2.zero;
	/// <summary>
	/// Static lock holding the button object that is currently dragging; OnDrag and OnDragEnd
	/// ignore events on any other button.
	/// </summary>
	public static GameObject dragGo = null;
	private int circleKey;
	/// <summary>
	/// Touch id that began the drag, -1 when none, so events from other fingers are ignored.
	/// </summary>
	private int dragTouchId;
	public static UILabel labelTip = null;
	private bool isHealSkill;
	public int castState;
	private SkillRangeType SkillCastRange;
	private GameObject heroSkillDirObj;
	/// <summary>
	/// Static and shared by all buttons, written every frame through SetFullMana and read by
	/// ShowEffectCD and UpdateSkillCoolDown.
	/// </summary>
	private static bool isFullMana;
	/// <summary>
	/// Latch that lets ShowEffectCD fire the ready effects once, until HideEffectCD re-arms it.
	/// </summary>
	private bool isResetEffect = true;
	/// <summary>
	/// Static screen position for point skills, seeded by PressSkill and moved by each drag delta.
	/// </summary>
	private static Vector2 touchPosition = Vector2.zero;
	private void OnDestroy()
	{
		this.dragTouchId = -1;
		this.heroId = 0;
		this.skillAIHero = null;
		// Reset clears the static state shared by all buttons, not only this button's state.
		BattleUISkillCtrl.Reset();
		if (this.heroSkillDirObj != null)
		{
			UnityEngine.Object.Destroy(this.heroSkillDirObj);
			this.heroSkillDirObj = null;
		}
	}
	public static void Reset()
	{
		BattleUISkillCtrl.selectedSkillCtrl = null;
		BattleUISkillCtrl.dragGo = null;
		BattleUISkillCtrl.labelTip = null;
		BattleUISkillCtrl.isFullMana = false;
	}
	public void InitSkillCtrl(int heroId)
	{
		this.heroId = heroId;
	}
	/// <summary>
	/// Binds the button to a hero's skill AI. With no skill the button is hidden and reports
	/// CAST_STATE_NOSKILL. Otherwise it reads the icon, range shape, radius, angle and mana cost
	/// from the first skill effect's templates.
	/// </summary>
	public void InitSkillCtrl(SkillAIHero skillAI)
	{
		this.skillAIHero = skillAI;
		if (skillAI == null || skillAI.skill1 == null)
		{
			base.gameObject.SetActive(false);
			BattleUISkillCtrl.selectedSkillCtrl = null;
			this.roleId = 0;
			this.myHero = null;
			this.castState = BattleUISkillCtrl.CAST_STATE_NOSKILL;
		}
		else
		{
			base.gameObject.SetActive(true);
			this.SelectSkill(false);
			this.roleId = skillAI.myActor.actorInfo.myId;
			this.myHero = (skillAI.myActor as HeroAI);
			if (skillAI.skill1 != null && skillAI.skill1.skillEffectAI1 != null && skillAI.skill1.skillEffectAI1.skillTargetTemp != null)
			{
				this.SkillCastRange = (SkillRangeType)skillAI.skill1.skillEffectAI1.skillTargetTemp.castRange;
				this.imageIcon.SetImage(skillAI.skill1.skillTemp.iconId);
			}
			this.heroName = StormLocalization.Get(this.myHero.heroTemp.nameType);
			this.spriteCooldown.fillAmount = 1f;
			if (this.skillAIHero.skill1.skillEffectAI1 != null)
			{
				// A skill whose damage is zero or negative is treated as healing, which makes
				// DrawCircleInscene pick the heal circle.
				if (this.skillAIHero.skill1.SkillDamage() > 0)
				{
					this.isHealSkill = false;
				}
				else
				{
					this.isHealSkill = true;
				}
				if (this.skillAIHero.skill1.skillEffectAI1.skillTargetTemp != null)
				{
					this.castRadius = this.skillAIHero.skill1.skillEffectAI1.skillTargetTemp.castRadius;
					this.castAngle = this.skillAIHero.skill1.skillEffectAI1.skillTargetTemp.castAngle;
				}
				// The cost is stored scaled by 10000, so a consume of 25000 shows as 2.5.
				this.labelConstMP.text = (this.skillAIHero.skill1.skillEffectAI1.skillTemp.consume / 10000f).ToString();
				this.labelConstMP2.text = (this.skillAIHero.skill1.skillEffectAI1.skillTemp.consume / 10000f).ToString();
			}
			this.castState = BattleUISkillCtrl.CAST_STATE_OK;
		}
		// The overlay and both mana markers start hidden in both branches; Update turns them on as
		// it computes state.
		this.spriteCooldown.gameObject.SetActive(false);
		this.objNotFullConstMp.SetActive(false);
		this.objFullConstMp.SetActive(false);
	}
	/// <summary>
	/// Plays the ready effects only when the cooldown is complete and mana is full, then latches
	/// isResetEffect so the effects are not restarted every frame.
	/// </summary>
	public void ShowEffectCD()
	{
		if (!this.isResetEffect)
		{
			return;
		}
		if (this.skillAIHero == null || this.skillAIHero.skill1 == null || this.skillAIHero.skill1.activeSkillCDPercent < 1f || !BattleUISkillCtrl.isFullMana)
		{
			return;
		}
		if (!this.canCastEffect.IsPlaying)
		{
			this.cdOkEffect.Play();
			this.canCastEffect.Play();
		}
		this.isResetEffect = false;
	}
	public void HideEffectCD()
	{
		this.isResetEffect = true;
		this.canCastEffect.Stop(false);
		this.cdOkEffect.Stop(false);
	}
	public void ClearCurState()
	{
		if (BattleUISkillCtrl.selectedSkillCtrl != null)
		{
			BattleUISkillCtrl.selectedSkillCtrl = null;
		}
	}
	private void Update()
	{
		// UpdateSkillCanCast runs first because it sets isFullMana, which UpdateSkillCoolDown
		// reads in the same frame to choose between OK and NO_MANA.
		if (this.skillAIHero != null)
		{
			this.UpdateSkillCanCast();
			this.UpdateSkillCoolDown();
		}
	}
	public void UpdateSkillCoolDown()
	{
		// Once the skill is ready, castState is rebuilt from isFullMana alone. DisableSkill clears
		// that flag, so a dead, stunned or silenced hero ends this branch as NO_MANA.
		if (this.skillAIHero.skill1.activeSkillCDPercent >= 1f)
		{
			if (this.spriteCooldown.gameObject.activeInHierarchy)
			{
				this.ShowEffectCD();
				this.spriteCooldown.gameObject.SetActive(false);
			}
			if (BattleUISkillCtrl.isFullMana)
			{
				this.castState = BattleUISkillCtrl.CAST_STATE_OK;
			}
			else
			{
				this.castState = BattleUISkillCtrl.CAST_STATE_NO_MANA;
			}
		}
		else
		{
			// Remaining seconds are rounded up, so a CDTime of 2.3 shows 3.
			this.labelCoolddown.text = Mathf.Ceil(this.skillAIHero.skill1.CDTime).ToString();
			// Only OK moves to CD; any disabled state set earlier in this frame is kept.
			if (this.castState == BattleUISkillCtrl.CAST_STATE_OK)
			{
				this.castState = BattleUISkillCtrl.CAST_STATE_CD;
			}
			if (!this.spriteCooldown.gameObject.activeInHierarchy)
			{
				this.spriteCooldown.gameObject.SetActive(true);
				// Entering cooldown drops the current selection.
				this.ClearCurState();
			}
			this.spriteCooldown.fillAmount = this.skillAIHero.skill1.activeSkillCDPercent;
			this.HideEffectCD();
		}
	}
	public void UpdateSkillCanCast()
	{
		// The checks run in priority order and the first match wins: death, then stun, then
		// silence, then too little mana or invisibility, which both report NO_MANA.
		if (!this.myHero.IsAlive(SkillTriggerConditions.Always))
		{
			this.DisableSkill(3, "pve_die");
		}
		else if (this.myHero.isDizziness > 0f)
		{
			this.DisableSkill(4, "pve_dizziness");
		}
		else if (this.myHero.isSilence > 0f)
		{
			this.DisableSkill(5, "pve_silence");
		}
		else if (this.skillAIHero.skill1.consumeMana > LevelManagerBattle.CurrentMana() || this.myHero.isInvisible > 0f)
		{
			this.DisableSkill(6, null);
		}
		// Runs only when nothing above disabled the skill, so the false that DisableSkill wrote
		// is kept.
		else
		{
			this.SetFullMana(LevelManagerBattle.CurrentMana() >= this.skillAIHero.skill1.consumeMana);
		}
	}
	private void SetFullMana(bool isFull)
	{
		BattleUISkillCtrl.isFullMana = isFull;
		this.objNotFullConstMp.SetActive(!isFull);
		this.objFullConstMp.SetActive(isFull);
		if (isFull)
		{
			this.ShowEffectCD();
		}
		else
		{
			this.HideEffectCD();
		}
	}
	/// <summary>
	/// Stores the new state and clears the shared full-mana flag, which also stops the ready
	/// effects.
	/// </summary>
	public void DisableSkill(int newState, string text)
	{
		if (this.castState != newState)
		{
			this.castState = newState;
		}
		this.SetFullMana(false);
	}
	/// <summary>
	/// Selecting makes this button the static selection and fills the shared tip label with the
	/// hero name, cost, skill tip and cooldown. Deselecting hides the tip and the ground circle and
	/// releases the drag lock and the touch id.
	/// </summary>
	public void SelectSkill(bool sel)
	{
		if (sel)
		{
			BattleUISkillCtrl.selectedSkillCtrl = this;
			if (BattleUISkillCtrl.labelTip != null)
			{
				BattleUISkillCtrl.labelTip.text = string.Format(StormLocalization.Get("ID_SkillTip"), new object[]
				{
					MUtils.GetHeroQualityColor(0) + this.heroName,
					StaticDataCenter.GetMana(this.skillAIHero.skill1.consumeMana),
					this.skillAIHero.skill1.SkillTip(),
					(int)this.skillAIHero.skill1.skillCooldown
				});
				BattleUISkillCtrl.labelTip.gameObject.SetActive(true);
			}
		}
		else
		{
			BattleUISkillCtrl.selectedSkillCtrl = null;
			if (BattleUISkillCtrl.labelTip != null)
			{
				BattleUISkillCtrl.labelTip.gameObject.SetActive(false);
			}
			DrawCircle.HideSkillCircle();
			BattleUISkillCtrl.dragGo = null;
			this.dragTouchId = -1;
		}
	}
	public void OnClick()
	{
		if (this.roleId > 0)
		{
			// Toggles the selection: a click on the selected button deselects it, and a click on
			// any other button selects it. A roleId of 0 means no skill is bound.
			this.SelectSkill(BattleUISkillCtrl.selectedSkillCtrl != this);
		}
	}
	public void PressSkill(Vector2 touchPos)
	{
		BattleUISkillCtrl.touchPosition = touchPos;
	}
	public void DragSkill(Vector2 deleta)
	{
		// Drag deltas accumulate, so a press at (100, 50) followed by a delta of (5, -3) aims at
		// (105, 47).
		BattleUISkillCtrl.touchPosition += deleta;
		// While the pointer is over a skill button the circle is hidden, which matches PlaySkill
		// treating a release there as a cancel.
		if (!this.MouseIsHoverUISkillCtrl())
		{
			this.DrawCircleInscene();
		}
		else
		{
			DrawCircle.HideSkillCircle();
		}
	}
	/// <summary>
	/// Casts a ray from the UI camera through the mouse position and reports whether any hit
	/// collider carries a BattleUISkillCtrl; it returns false when there is no UI camera.
	/// </summary>
	private bool MouseIsHoverUISkillCtrl()
	{
		bool result = false;
		if (UICamera.mainCamera)
		{
			Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit[] hits = Physics.RaycastAll(ray);
			for (int i = 0; i < hits.Length; i++)
			{
				if (hits[i].collider.gameObject.GetComponent<BattleUISkillCtrl>() != null)
				{
					result = true;
					break;
				}
			}
		}
		return result;
	}
	private Vector3 GetCurrySkillDirection()
	{
		// Offset of the pointer from the hero's screen position, used as the aim direction.
		return Input.mousePosition - this.rotateCenter;
	}
	public void RoatSkill(Vector2 MouseCurryPos)
	{
		if (this.heroSkillDirObj == null)
		{
			this.DrawSkillRangeLine();
		}
		if (!this.MouseIsHoverUISkillCtrl())
		{
			this.heroSkillDirObj.SetActive(true);
			if (this.rotateCenter == Vector3.zero)
			{
				// Hero position in screen space, with z zeroed so the offset stays in the screen
				// plane.
				this.rotateCenter = Camera.main.WorldToScreenPoint(this.skillAIHero.myActor.myTransform.position);
				this.rotateCenter.z = this.rotateCenter.z * 0f;
			}
			else if (this.heroSkillDirObj != null)
			{
				Vector3 from = new Vector3(0f, 1f, 0f);
				Vector3 to = this.GetCurrySkillDirection();
				// Vector3.Angle is unsigned, so the z sign of the cross product picks the side. A
				// pointer straight to the right gives angle 90 and cross z of -1, so the factor is
				// 1; the negation then yields -90, which turns the line to point right.
				float angle = Vector3.Angle(from, to);
				Vector3 cross = Vector3.Cross(from, to);
				angle *= ((cross.z <= 0f) ? 1 : -1);
				angle *= -1f;
				this.heroSkillDirObj.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, angle));
			}
		}
		else
		{
			this.heroSkillDirObj.SetActive(false);
		}
	}
	public void PlaySkill()
	{
		// A release over a skill button cancels the cast, but only once the beginner-guide wave is
		// finished.
		if (this.MouseIsHoverUISkillCtrl() && BeginnersGuideLogic.IsNewbeWaveFinished())
		{
			this.SelectSkill(false);
			return;
		}
		if (this.SkillCastRange == SkillRangeType.Line)
		{
			Vector3 currySkillDirection = this.GetCurrySkillDirection();
			// Screen x and y map to world x and z, which gives a ground direction with y equal to
			// 0.
			Vector3 direction = new Vector3(currySkillDirection.x, 0f, currySkillDirection.y);
			// Clearing the pivot makes the next drag measure the hero's screen position again.
			this.rotateCenter = Vector3.zero;
			if (this.heroSkillDirObj != null)
			{
				this.heroSkillDirObj.SetActive(false);
			}
			if (BattleOperation.instance != null)
			{
				BattleOperation.instance.Hide();
			}
			// WaveRecord is told whether InputManager accepted the cast.
			if (InputManager.PlayHeroSkillDirection(this.skillAIHero, direction))
			{
				WaveRecord.CastSkill(true, true);
			}
			else
			{
				WaveRecord.CastSkill(true, false);
			}
		}
		else if (InputManager.PlayHeroSkill(this.skillAIHero, InputManager.clickedGroundPos))
		{
			WaveRecord.CastSkill(true, true);
		}
		else
		{
			WaveRecord.CastSkill(true, false);
		}
		this.SelectSkill(false);
	}
	/// <summary>
	/// Aiming starts only in CAST_STATE_OK and only when no other button holds the drag lock.
	/// </summary>
	private void OnDragStart()
	{
		if (this.castState != BattleUISkillCtrl.CAST_STATE_OK)
		{
			return;
		}
		if (BattleUISkillCtrl.dragGo == null || BattleUISkillCtrl.dragGo == base.gameObject)
		{
			if (this.roleId > 0 && LevelManagerBattle.CanCastSkill())
			{
				this.SelectSkill(true);
				BattleUISkillCtrl.dragGo = base.gameObject;
				this.dragTouchId = UICamera.currentTouchID;
				if (this.SkillCastRange == SkillRangeType.Line)
				{
					this.DrawSkillRangeLine();
				}
				else
				{
					this.PressSkill(UICamera.currentTouch.pos);
				}
			}
		}
	}
	private void OnDrag(Vector2 delta)
	{
		// Only the button and the finger that began the drag respond.
		if (BattleUISkillCtrl.dragGo != base.gameObject || this.dragTouchId != UICamera.currentTouchID)
		{
			return;
		}
		if (this.SkillCastRange == SkillRangeType.Line)
		{
			this.RoatSkill(delta);
		}
		else
		{
			this.DragSkill(delta);
		}
	}
	private void OnDragEnd()
	{
		if (BattleUISkillCtrl.dragGo != base.gameObject || this.dragTouchId != UICamera.currentTouchID)
		{
			return;
		}
		this.PlaySkill();
	}
	public void DrawCircleInscene()
	{
		// Nothing is drawn for line skills or when the touch misses the ground; a hit updates
		// InputManager.clickedGroundPos.
		if (this.SkillCastRange != SkillRangeType.Line && InputManager.RaycastGround(BattleUISkillCtrl.touchPosition))
		{
			bool isOnRoad = PathfindingCenter.IsPointInRoadArea(InputManager.clickedGroundPos);
			ECircleType type = ECircleType.HealRange;
			// Heal skills always get the heal circle. Other skills get the point circle on a road
			// and, off a road, the forbid circle, which DrawCircle tints red.
			if (this.isHealSkill)
			{
				type = ECircleType.HealRange;
			}
			else if (isOnRoad)
			{
				type = ECircleType.SkillPointCircle;
			}
			else
			{
				type = ECircleType.SkillRangeForbid;
			}
			if (LevelInfo.GetInstance() != null)
			{
				DrawCircle.DrawSkillCircle(LevelInfo.GetInstance().dynamicRoot, this.castRadius, InputManager.clickedGroundPos, type);
			}
		}
	}
	public void DrawCircleInscene(Vector2 _touchPosition)
	{
		BattleUISkillCtrl.touchPosition = _touchPosition;
		this.DrawCircleInscene();
	}
	public void DrawSkillRangeLine()
	{
		// Draws only for a line skill whose hero and tower control are present; the object
		// returned is DrawCircle's single shared line.
		if (this.SkillCastRange == SkillRangeType.Line && null != this.myHero && null != this.myHero.towerCtrl)
		{
			this.heroSkillDirObj = DrawCircle.DrawSkillRangeLine(this.myHero.towerCtrl.transform, this.skillAIHero.myActor.myTransform.position, this.castRadius, this.castAngle);
		}
	}
}
