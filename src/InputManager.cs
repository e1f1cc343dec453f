/*
 * Turns pointer input into game actions through static methods and shared static state. Clicks are
 * ignored at time scale 0. In PvE battle a click must hit the Background layer, which records
 * clickedGroundPos, and then it either selects a hit tower or hands that ground point to the
 * selected tower. In the city, club or warhighest state, any hit object gets OnMouseClickEvent. A
 * press records the hit object as dragObj, which the drag callbacks message until OnDragEnd clears
 * it.
 */
using UnityEngine;

public class InputManager : MonoBehaviour
    {
        /// <summary>
        /// Every raycast helper shares this, so each call overwrites the previous hit; callers read
        /// it right after the raycast that filled it.
        /// </summary>
        static RaycastHit raycastHit = new RaycastHit();
        static Vector3 screenPoint = Vector3.zero;
        /// <summary>
        /// Expected to carry a ParticleSystem; it is moved to a rejected click point and replayed
        /// there.
        /// </summary>
        public GameObject feedBackEffect;
        public static GameObject groundClickListener;
        /// <summary>
        /// Drag and zoom messages to this object require a receiver, so a missing handler makes
        /// Unity log an error, unlike the messages sent to dragObj.
        /// </summary>
        public static GameObject dragMsgReceiver;
        /// <summary>
        /// Currently selected tower, or null when the last clicked object had no TowerCtrl.
        /// </summary>
        public static TowerCtrl clickTower;
        /// <summary>
        /// Object hit by the last press; OnDragEnd resets it to null.
        /// </summary>
        public static GameObject dragObj;
        private static HeroAI dragObjHeroAi;
        /// <summary>
        /// Set only when RaycastGround hits the Background layer; a miss keeps the previous point.
        /// </summary>
        public static Vector3 clickedGroundPos;

        /// <summary>
        /// Set on wake and cleared on destroy; PlayClickWrongEffect does nothing while it is null.
        /// </summary>
        public static InputManager instance;

        void Awake()
        {
            instance = this;
        }

        void OnDestroy()
        {
            instance = null;
        }

        void Update()
        {
            // The skill preview is updated each frame only while fighting with both a dragged
            // object and its hero AI.
            if (LevelManagerBattle.IsFighting() && dragObj != null && dragObjHeroAi != null)
            {
                BattlePlaySkillManager.Instance.Update();
            }
        }

        public static void OnClick(Vector2 screenPos)
        {
            if (Time.timeScale == 0)
            {
                return;
            }

            // The ground check comes first, so a click that misses the Background layer is dropped
            // even when it is over a tower.
            if (Main.IsInPveBattle())
            {
                SetHerosAlpha(1);

                if (!RaycastGround(screenPos))
                {
                    return;
                }
                // RaycastTower overwrites raycastHit, so the collider read below is the tower, not
                // the ground.
                if (RaycastTower(screenPos))
                {
                    ClickTower(raycastHit.collider.gameObject);
                }
                else
                {
                    ClickGround();
                }

            }
            else if (Main.IsInCity() || Main.IsInClub() || Main.IsInWarhighest())
            {
                // Any collider hit by the unfiltered raycast gets OnMouseClickEvent; objects
                // without that handler are skipped silently.
                if (!RaycastScene(screenPos))
                {
                    return;
                }
                raycastHit.collider.gameObject.SendMessage("OnMouseClickEvent", SendMessageOptions.DontRequireReceiver);
            }
        }


        public static void ClickHero()
        {
        }

        /// <summary>
        /// The old tower is deselected before it is replaced, so clicking the same tower again
        /// deselects it and then re-sends the click to it.
        /// </summary>
        public static void ClickTower(GameObject clickedObject)
        {
            if (clickTower != null)
            {
                clickTower.SelectTower(false);
            }
            clickTower = clickedObject.GetComponent<TowerCtrl>();
            clickedObject.SendMessage("OnMouseClickEvent", SendMessageOptions.DontRequireReceiver);
        }

        public static void ClickGround()
        {
            if (clickTower != null)
            {
                // The guard point is clickedGroundPos from the ground raycast done in OnClick. A
                // refused point shows wrong-click feedback only in the PvE battle state. Without
                // guard placement, the tower is just deselected.
                if (clickTower.isSettingGuardPos)
                {
                    //setting guard pos send from TowerCtrl
                    bool isSuccess = clickTower.OnSetGuardPos(clickedGroundPos);
                    if (!isSuccess && Main.curState == GameState.GS_BATTLE_PVE)
                    {
                        PlayClickWrongEffect(clickedGroundPos);
                    }
                }
                else
                {
                    clickTower.SelectTower(false);
                }
            }
        }

        public static void PlayClickWrongEffect(Vector3 worldPos)
        {
            if(null != instance)
            {
                ParticleSystem ps = instance.feedBackEffect.GetComponent<ParticleSystem>();
                if (ps != null)
                {
                    // Turning the object off and on again restarts it even when it is already
                    // active.
                    instance.feedBackEffect.SetActive(false);
                    instance.feedBackEffect.SetActive(true);

                    ps.Play(true);
                    instance.feedBackEffect.gameObject.transform.position = worldPos;
                }

                // The sound check sits outside the particle check, so in PvE battle the sound
                // plays even without a ParticleSystem.
                if (Main.curState == GameState.GS_BATTLE_PVE)
                {
                    AudioMgr.PlaySound(28);
                }
            }
        }

        private static void SetHerosAlpha(float alpha, bool all = true)
        {
        }

        /// <summary>
        /// A hit replaces dragObj whether the press goes down or up; a miss leaves the old dragObj
        /// in place.
        /// </summary>
        public static void OnPress(Vector2 screenPos, bool isDown)
        {
            if (RaycastScene(screenPos))
            {
                dragObj = raycastHit.collider.gameObject;
                dragObj.SendMessage("OnPressEvent", isDown, SendMessageOptions.DontRequireReceiver);
            }
        }

        public static void CanclePlaySkill()
        {
        }

        public static void OnContinueHover()
        {

        }

        public static void OnHover(bool is_hover)
        {
        }

        public static void OnDragStart(bool dragSelf = true)
        {
            if (dragMsgReceiver != null)
                dragMsgReceiver.SendMessage("OnDragStartEvent");
            if (dragObj != null)
                dragObj.SendMessage("OnDragStartEvent", SendMessageOptions.DontRequireReceiver);
        }

        public static void OnDrag(Vector2 delta)
        {
            // While fighting with a dragged hero, the delta drives the skill preview instead of
            // reaching dragMsgReceiver; dragObj gets the delta either way.
            if (LevelManagerBattle.IsFighting() && dragObj != null && dragObjHeroAi != null)
            {
                BattlePlaySkillManager.Instance.MakeHeroSkillShow(delta);
            }
            else if (dragMsgReceiver != null)
                dragMsgReceiver.SendMessage("OnDragEvent", delta);

            if (dragObj != null)
                dragObj.SendMessage("OnDragEvent", delta, SendMessageOptions.DontRequireReceiver);
        }

        public static void OnDragEnd()
        {
            // The same condition chooses between casting the previewed skill and hiding the cancel
            // control, or telling dragMsgReceiver that the drag ended.
            if (LevelManagerBattle.IsFighting() && dragObj != null && dragObjHeroAi != null)
            {
                BattlePlaySkillManager.Instance.PlaySkill();
                if (UIBattlePanel.instance != null)
                {
                    UIBattlePanel.instance.SetCancleSkillObjVisable(false, dragObjHeroAi);
                }
            }
            else if (dragMsgReceiver != null)
                dragMsgReceiver.SendMessage("OnDragEndEvent");

            if (dragObj != null)
                dragObj.SendMessage("OnDragEndEvent", SendMessageOptions.DontRequireReceiver);

            // Reset only after the messages above, so the dragged object still receives
            // OnDragEndEvent.
            dragObj = null;
            dragObjHeroAi = null;
        }

        public static void OnDragOut()
        {
            if (dragObj != null)
                dragObj.SendMessage("OnDragOutEvent", SendMessageOptions.DontRequireReceiver);
        }

        public static void OnZooming(float delta)
        {
            if (dragMsgReceiver != null)
                dragMsgReceiver.SendMessage("OnZooming", delta);
        }
        
        /// <summary>
        /// Hits any layer at unlimited distance; returns false when there is no main camera.
        /// </summary>
        static bool RaycastScene(Vector2 screenPos)
        {
            if (Camera.main)
            {
                screenPoint = screenPos;
                Ray ray = Camera.main.ScreenPointToRay(screenPoint);                
                return Physics.Raycast(ray, out raycastHit, float.PositiveInfinity);
                
            }
            return false;
        }

        static bool RaycastTower(Vector2 screenPos)
        {
            if (Camera.main)
            {
                screenPoint = screenPos;
                Ray ray = Camera.main.ScreenPointToRay(screenPoint);
                return Physics.Raycast(ray, out raycastHit, float.PositiveInfinity, LayerMask.GetMask(new string[] { "Tower" }));
            }
            return false;
        }

        /// <summary>
        /// Only the Background layer counts. A hit also stores its world point in clickedGroundPos,
        /// which ClickGround and PlayHeroSkill read later.
        /// </summary>
        public static bool RaycastGround(Vector2 screenPos)
        {
            if (Camera.main)
            {
                screenPoint = screenPos;
                Ray ray = Camera.main.ScreenPointToRay(screenPoint);
                if (Physics.Raycast(ray, out raycastHit, float.PositiveInfinity, LayerMask.GetMask(new string[] { "Background" })))
                {
                    clickedGroundPos = raycastHit.point;
                    return true;
                }
            }
            return false;
        }

        public static bool PlayHeroSkill(SkillAIBase skillAI, Vector3 playSkillPos)
        {
            if (skillAI == null)
            {
                return false;
            }

            if (!LevelManagerBattle.CanCastSkill())
            {
                return false;
            }

            // All four checks must pass: mana covers the cost, the actor may cast, the cooldown is
            // fully recovered and the actor is alive. For example, a 50-mana skill with 40 mana
            // left returns false.
            if (skillAI.skill1.consumeMana > LevelManagerBattle.CurrentMana() 
                || skillAI.myActor.CannotCastSkill() 
                || skillAI.skill1.activeSkillCDPercent < 1 
                || !skillAI.myActor.IsAlive(SkillTriggerConditions.Always))
            {
                return false;
            }

            // Non-summon skills cast anywhere. A summon needs clickedGroundPos, the last ground
            // hit, to lie inside the road area, while the cast itself targets playSkillPos.
            if (PathfindingCenter.IsPointInRoadArea(clickedGroundPos) || !skillAI.skill1.IsSummon())
            {
                return skillAI.PlayHeroSkill(playSkillPos);
            }
            else
            {
                // A refused summon shows a localized tip and plays the wrong-click effect at the
                // target.
                UIPopTipsManager.PopText(StormLocalization.Get("Battle_Error1"), true, "ffffff");
                PlayClickWrongEffect(playSkillPos);
                return false;
            }


        }

        /// <summary>
        /// Checks the same conditions as PlayHeroSkill, but summon skills are always refused here,
        /// with the tip and no effect.
        /// </summary>
        public static bool PlayHeroSkillDirection(SkillAIBase skillAI, Vector3 dir)
        {
            if (skillAI == null)
            {
                return false;
            }

            if (!LevelManagerBattle.CanCastSkill())
            {
                return false;
            }

            if (skillAI.skill1.consumeMana > LevelManagerBattle.CurrentMana()
                || skillAI.myActor.CannotCastSkill()
                || skillAI.skill1.activeSkillCDPercent < 1
                || !skillAI.myActor.IsAlive(SkillTriggerConditions.Always))
            {
                return false;
            }

            if (!skillAI.skill1.IsSummon())
            {
                return skillAI.PlayHeroSkillDir(dir);
            }
            else
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Battle_Error1"), true, "ffffff");
                return false;
            }
        }
    }
