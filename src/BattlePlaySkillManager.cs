/*
 * Runs the drag-to-aim-and-cast flow for a hero's active skill. PressHero clears the previous aim
 * and stores the touch and hero. DragHeroStar checks the cooldown and calls InitSkillCtrl, which
 * reads the cast shape and radii from the skill's target template. MakeHeroSkillShow adds drag
 * deltas to the touch point and draws a circle, line or sector indicator. Update keeps redrawing
 * that indicator while skillAIHero is set. PlaySkill casts toward the aimed point or direction,
 * records the result with WaveRecord, and then always clears the aim state. A touch over the
 * cancel object hides the indicator and skips the cast.
 */
using UnityEngine;
using System;

public class BattlePlaySkillManager : Singleton<BattlePlaySkillManager> {
    /// <summary>
    /// Non-null while an aim is active; Update draws only when this and its skill1 are set.
    /// </summary>
    public SkillAIBase skillAIHero = null;

    /// <summary>
    /// The hero's screen position with z forced to zero. Vector3.zero means it has not been
    /// computed yet.
    /// </summary>
    private Vector3 rotateCenter = Vector2.zero;
    private Vector2 touchPosition = Vector2.zero;
    private Vector3 skillPlayPos = Vector3.zero;


    public int castRadius;
    public int castAngle;
    public int minRadius;
    public int minAngle;
    private HeroAI myHero;
    private int circleKey;
    private bool isHealSkill;
    /// <summary>
    /// Largest distance from the hero for a circle target. It is set only when castRange is 1,
    /// where it takes the template's castAngle value.
    /// </summary>
    private int heroSkillRangRadius;
    private SkillRangeType SkillCastRange;
    /// <summary>
    /// The indicator object is created on first draw, moved on later draws, and destroyed by
    /// ClearPlaySkill.
    /// </summary>
    private GameObject heroSkillPlayPosObj;

    private void ClearPlaySkill()
    {
        skillAIHero = null;
        rotateCenter = Vector2.zero;
        castRadius = 0;
        castAngle = 0;
        myHero = null;
        circleKey = 0;
        isHealSkill = false;
        touchPosition = Vector2.zero;
        skillPlayPos = Vector3.zero;
        heroSkillRangRadius = 0;
        SkillCastRange = SkillRangeType.Null;
        if (heroSkillPlayPosObj != null)
        {
            UnityEngine.Object.Destroy(heroSkillPlayPosObj);
            heroSkillPlayPosObj = null;
        }
        DrawCircle.HideSkillCircle();
        DrawCircle.HideHeroSkillRange();
        DrawCircle.HideHeroSkillScetor();
    }
    public void Update()
    {
        if (skillAIHero  != null && skillAIHero.skill1 != null)
        {
            {
                // Line and sector aims also refresh rotateCenter, so the direction follows the
                // hero's current screen position.
                switch (SkillCastRange)
                {
                    case SkillRangeType.Circle:
                        DrawCircleInscene();
                        break;
                    case SkillRangeType.Line:
                        DrawLineInscene();
                        RefreshRotateCenter();
                        break;
                    case SkillRangeType.Sector:
                        DragSectorInscene();
                        RefreshRotateCenter();
                        break;
                }
            }
        }
    }


    private Vector3 GetCurrySkillDirection()
    {
        // Input.mousePosition has z 0 and rotateCenter has its z zeroed, so this vector lies in
        // the screen plane.
        return Input.mousePosition - rotateCenter;
    }

	public void PressHero(Vector2 touchPos, HeroAI pressHero)
	{
        ClearPlaySkill();
		touchPosition = touchPos;
		myHero = pressHero;
	}

	public bool DragHeroStar()
	{
		if(myHero != null)
		{
            // A percentage below 1 means the cooldown has not finished: a tip is shown and aiming
            // does not start.
            if (myHero.skillAI.skill1.activeSkillCDPercent < 1)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Battle_Skill_InCD"));

                return false;
            }
            InitSkillCtrl(myHero.skillAI as SkillAIHero);
            return true;
		}
        return false;
	}

	public void MakeHeroSkillShow(Vector2 deleta)
	{
		// Deltas build up from the press point, so touchPosition tracks the finger.
		touchPosition += deleta;
        if (UICamera.currentTouch.current != UIBattlePanel.instance.cancleSkillObj)
        {
            if (SkillCastRange == SkillRangeType.Line)
            {
                DrawLineInscene();
            }
            else if (SkillCastRange == SkillRangeType.Sector)
            {
                DragSectorInscene();
            }
            else
            {
                DrawCircleInscene();
                // Every shape other than line and sector also draws the hero's reach ring.
                DrawHeroSkillPlayRange();
            }
            if (heroSkillPlayPosObj != null)
            {
                heroSkillPlayPosObj.SetActive(true);
            }
            if (SkillCastRange == SkillRangeType.Line || SkillCastRange == SkillRangeType.Sector)
            {
                DraDirectionsSkill(deleta);
            }
        }
        else
        {
            DrawCircle.HideSkillCircle();
            DrawCircle.HideHeroSkillRange();
            DrawCircle.HideHeroSkillScetor();
        }
	}

    private void RefreshRotateCenter()
    {
        rotateCenter = Camera.main.WorldToScreenPoint(skillAIHero.myActor.myTransform.position);
        rotateCenter.z *= 0;
    }

    /// <summary>
    /// The angle comes from the live mouse position through GetCurrySkillDirection; the passed
    /// delta is not read.
    /// </summary>
    public void DraDirectionsSkill(Vector2 MouseCurryPos)
    {
		if (heroSkillPlayPosObj == null)
		{
			return;
		}

        if (rotateCenter == Vector3.zero)
        {
            RefreshRotateCenter();
        }
        if (rotateCenter != Vector3.zero && heroSkillPlayPosObj != null)
        {
            Vector3 v3 = new Vector3(1, 0, 0);
            Vector3 currVK = GetCurrySkillDirection();
            // Vector3.Angle gives 0 to 180 without a sign, and the cross product's z picks the
            // side. For example, a mouse straight above the hero gives 90 with cross z = 1, so -90
            // about Y, which turns the +x axis to world +z.
            float curAngle = Vector3.Angle(v3, currVK);
            Vector3 cross = Vector3.Cross(v3, currVK);
            curAngle *= cross.z > 0 ? -1 : 1;
            heroSkillPlayPosObj.transform.localRotation = Quaternion.Euler(new Vector3(0, curAngle, 0));
        }
    }

    public void DrawLineInscene()
    {
        if (SkillCastRange == SkillRangeType.Line && myHero != null && null != myHero.towerCtrl)
        {
            if (heroSkillPlayPosObj == null)
            {
                // The first call builds the line under the tower's transform; later calls move and
                // show it.
                heroSkillPlayPosObj = DrawCircle.DrawSkillRangeLine(myHero.towerCtrl.transform, skillAIHero.myActor.myTransform.position, castRadius, castAngle);
            }
            else
            {
                heroSkillPlayPosObj.transform.position = skillAIHero.myActor.myTransform.position;
                heroSkillPlayPosObj.SetActive(true);
            }
        }
    }

    private void DragSectorInscene()
    {
        if (SkillCastRange == SkillRangeType.Sector)
        {
            if (heroSkillPlayPosObj == null)
            {
                heroSkillPlayPosObj = DrawCircle.DrawHeroSkillSector(myHero.towerCtrl.transform, myHero.transform.position, castRadius, minRadius, castAngle, minAngle);
            }
            else
            {
                // Reparents on every call, so the sector stays under the tower after it is
                // created.
                heroSkillPlayPosObj.transform.parent = myHero.towerCtrl.transform;
                heroSkillPlayPosObj.transform.position = myHero.transform.position;
            }
        }
    }

	public void DrawCircleInscene()
	{
		// If the touch misses the ground, the indicator keeps its last position.
		if(!InputManager.RaycastGround(touchPosition)) // Raycast
		{
			return;
		}

        if (SkillCastRange == SkillRangeType.Circle)
        {
            if (myHero != null)
            {
                float distance = Vector3.Distance(InputManager.clickedGroundPos, myHero.transform.position);
                // Clamps the target to the reach ring. For example, with radius 300 and a click
                // 500 away, the point is placed 300 along the same direction.
                if (distance <= heroSkillRangRadius)
                {
                    skillPlayPos = InputManager.clickedGroundPos;
                }
                else
                {
                    Vector3 normalize = (InputManager.clickedGroundPos - myHero.transform.position).normalized;
                    skillPlayPos = myHero.transform.position + normalize * heroSkillRangRadius;
                }
            }
            if (heroSkillPlayPosObj == null)
            {
                // The circle type is chosen only when it is created and uses the raw ground point,
                // not the clamped one. A heal skill always gets HealRange; otherwise an on-road
                // point gets SkillPointCircle and an off-road point gets SkillRangeForbid.
                bool inplay = PathfindingCenter.IsPointInRoadArea(InputManager.clickedGroundPos);
                ECircleType type = ECircleType.HealRange;
                if (isHealSkill)
                {
                    type = ECircleType.HealRange;
                }
                else if (inplay)
                {
                    type = ECircleType.SkillPointCircle;
                }
                else
                {
                    type = ECircleType.SkillRangeForbid;
                }
                if (LevelInfo.GetInstance() != null)
                {
                    heroSkillPlayPosObj = DrawCircle.DrawSkillCircle(LevelInfo.GetInstance().dynamicRoot, castRadius, skillPlayPos, type);
                }
            }
            else
            {
                heroSkillPlayPosObj.transform.position = skillPlayPos;
            }
        }
	}
    private void DrawHeroSkillPlayRange()
    {
        if (heroSkillRangRadius > 0)
        {
            DrawCircle.DrawHeroSkillRange(myHero.transform, heroSkillRangRadius, myHero.transform.position);
        }
    }

	public void PlaySkill()
	{
        if (UICamera.currentTouch.current != UIBattlePanel.instance.cancleSkillObj)
        {
            if (SkillCastRange == SkillRangeType.Line)
            {
                Vector3 direction = GetCurrySkillDirection();
                // The screen direction (x, y) becomes the ground direction (x, 0, y).
                direction = new Vector3(direction.x, 0, direction.y);
                if (InputManager.PlayHeroSkillDirection(skillAIHero, direction))
                {
                    WaveRecord.CastSkill(true, true);
                }
                else
                {
                    WaveRecord.CastSkill(true, false);
                }
            }
            else if (SkillCastRange == SkillRangeType.Sector)
            {
                Vector3 sskillPos = MUtils.ChangeScreenPosToWorldPos(Input.mousePosition);
                sskillPos.y = 0f;
                // The sector center sits along the mouse direction at minRadius plus a quarter of
                // the gap, using integer division. For example, castRadius 500 and minRadius 100
                // give 400 / 4 + 100 = 200.
                Vector3 skillCircleCenterPos = myHero.transform.position + (sskillPos - myHero.transform.position).normalized * ((castRadius - minRadius) / 4 + minRadius);
                WaveRecord.CastSkill(true, InputManager.PlayHeroSkill(skillAIHero, skillCircleCenterPos));
            }
            else
            {
                if (InputManager.PlayHeroSkill(skillAIHero, skillPlayPos))
                {
                    WaveRecord.CastSkill(true, true);
                }
                else
                {
                    WaveRecord.CastSkill(true, false);
                }
            }
        }
		
        // Runs whether or not a cast happened, so the indicators are hidden and the aim ends.
        ClearPlaySkill();
	}

	public void InitSkillCtrl(SkillAIHero skillAI)
	{
		this.skillAIHero = skillAI;
		// A missing skill clears all aim state, including the skillAIHero just assigned.
		if(skillAI == null || skillAI.skill1 == null)
		{
            ClearPlaySkill();
			return;
		}
        myHero = skillAI.myActor as HeroAI;
        if (skillAI.skill1 != null && skillAI.skill1.skillEffectAI1 != null && skillAI.skill1.skillEffectAI1.skillTargetTemp != null)
        {
            this.SkillCastRange = (SkillRangeType)skillAI.skill1.skillEffectAI1.skillTargetTemp.castRange;
        }
		if(skillAIHero.skill1.skillEffectAI1 != null)
		{
			// A negative SkillDamage marks a heal skill, which changes the circle indicator type.
			if(skillAIHero.skill1.SkillDamage() >= 0)
			{
				isHealSkill = false;
			}
			else
			{
				isHealSkill = true;
			}
			// With no target template, the radii keep their previous values.
			if(skillAIHero.skill1.skillEffectAI1.skillTargetTemp == null)
				return;
			
			if(skillAIHero.skill1.skillEffectAI1.skillTargetTemp.castRange == 1)
			{
				heroSkillRangRadius = skillAIHero.skill1.skillEffectAI1.skillTargetTemp.castAngle;
			}
            this.castRadius = skillAIHero.skill1.skillEffectAI1.skillTargetTemp.castRadius;
		    this.castAngle = skillAIHero.skill1.skillEffectAI1.skillTargetTemp.castAngle;
            this.minRadius = skillAIHero.skill1.skillEffectAI1.skillTargetTemp.minRadius;
            this.minAngle = skillAIHero.skill1.skillEffectAI1.skillTargetTemp.minAngle;
		}
	}
    private static float effectCDSize = 0;
}
