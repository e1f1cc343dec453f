/*
 * Drives the in-battle PvP overlay: it forwards per-side hero, HP, MP, buff and combo updates to
 * two PvpPanelInfo blocks, shows short-lived skill name, damage and talk popups, and owns the skip
 * and speed buttons. Init reads PvpDataCenter for both sides and the battle type, so that data
 * must be in place before Init runs. Every speed change goes through PlaySpeed, which stores the
 * choice in a static field, and ClearHeroList drops it back to 1. Buff stack counters are pooled:
 * a template widget is cloned on demand, and each side maps a hero index to the widget in use for
 * that hero.
 */
using UnityEngine;
using System.Collections.Generic;

public class PvpPanel : UIPanelCtrlBase
{
    /// <summary>
    /// Sprite names put on sprSkip to show whether skipping is available; the label text is the
    /// same in both states.
    /// </summary>
    public const string SKIP_BUTTON_OPEN = "ty_anniucheng_btn";
    public const string SKIP_BUTTON_CLOSE = "ty_anniuhui_btn";

    public GameObject roundObj;
    public UILabel labelRoundNum;
    public GameObject skillDamageObj;
    public UILabel skillDamageNum;
    public PvpPanelInfo leftPvpInfo; //进攻方
    public PvpPanelInfo rightPvpInfo; //防守方
    public GameObject buffDetailsObj;
    public UISprite sprCastSkillBlack;
    public UIFollowMainCam uiSkillName;
    public UILabel labelSkillName;
    public UISprite sprSkip;
    public UILabel labelSkip;
    public UISprite sprSpeed;
    public UILabel labelSpeed;
    public UISprite sprSpeedOnly;
    public UILabel labelSpeedOnly;
    public GameObject plannnerTalkObj;
    public UILabel lblPlannerTalk;
    public PvpBuffStackCtrl buffStackItem;

    private BattleBehaviorPlannnerTalk behaviorPlannnerTalk;
    private BattleBehaviorDamage behaviorDamage;
    //本地缓存
    private Dictionary<int, PvpBuffStackCtrl> leftBuffStackDic = new Dictionary<int, PvpBuffStackCtrl>();
    private Dictionary<int, PvpBuffStackCtrl> rightBuffStackDic = new Dictionary<int, PvpBuffStackCtrl>();
    private List<PvpBuffStackCtrl> buffStackList = new List<PvpBuffStackCtrl>();

    /// <summary>
    /// Seconds handed to SetDeactiveTime when a skill name is shown.
    /// </summary>
    private const float SHOW_SKILL_NAME_DURATION = 2f;
    /// <summary>
    /// Static, so the value is kept across panel instances; PlaySpeed is the only writer.
    /// </summary>
    private static int lastPlaySpeed = 1;
    /// <summary>
    /// Gates the step from 2 to 3 in OnPlaySpeed; only ShowSkipSpeedButton sets it, and only when
    /// the speed widgets are assigned.
    /// </summary>
    private bool canPlaySpeed3 = false;
    /// <summary>
    /// Set from CanSkipPlay inside ShowSkipSpeedButton; OnSkipPlay refuses with a tip while it is
    /// false.
    /// </summary>
    public bool canSkipPlay = false;

    public void Init()
    {
        // Runs first because it computes canSkipPlay, which the Tower check below reads, and it
        // may reset the speed to 1.
        ShowSkipSpeedButton();
        
        buffStackItem.gameObject.SetActive(false);
        buffDetailsObj.SetActive(false);
        plannnerTalkObj.SetActive(false);
        sprCastSkillBlack.gameObject.SetActive(false);
        uiSkillName.gameObject.SetActive(false);
        skillDamageObj.SetActive(false);

        // Starting round label; SetRound overwrites it.
        labelRoundNum.text = "20";
        leftPvpInfo.InitPlayerInfo(PvpDataCenter.leftInfo, true);
        rightPvpInfo.InitPlayerInfo(PvpDataCenter.rightInfo, false);

        roundObj.SetActive(true);

        // Tower battles that cannot be skipped re-apply lastPlaySpeed.
        if (!canSkipPlay && PvpDataCenter.pvpType == EmPVPType.Tower)
        {
            PlaySpeed(lastPlaySpeed);
        }

        // HitPlannner battles switch to the standalone speed button, hiding skip and the normal
        // speed button.
        if (PvpDataCenter.pvpType==EmPVPType.HitPlannner)
        {
            ShowOnlySpeedButton();
        }
    }

    protected override void _OnClose()
    {
        // Resets speed and hides heroes first, then stops animations started under this panel's
        // instance id, such as the skill-name scale-in.
        ClearHeroList();
        UIAnimCenter.StopAnim(GetInstanceID());
    }

    /// <summary>
    /// Puts a speed above 1 back to 1 so a 2x or 3x setting is not left applied, then hides every
    /// hero item on both sides.
    /// </summary>
    public void ClearHeroList()
    {
        if (lastPlaySpeed > 1)
        {
            PlaySpeed(1);
        }
        leftPvpInfo.ClearHeroList();
        rightPvpInfo.ClearHeroList();
    }

    public void InitHeroInfo(bool left, string roleName, long maxHp, int traitLv, int fightCap,
        int skillNum, HeroTemplateVO heroVO, List<int> buffList, int curMp, List<HeroSkin> skinList)
    {
        if (left)
        {
            leftPvpInfo.InitHero(roleName, maxHp, traitLv, fightCap, skillNum, heroVO, buffList, curMp, skinList);
        }
        else
        {
            rightPvpInfo.InitHero(roleName, maxHp, traitLv, fightCap, skillNum, heroVO, buffList, curMp, skinList);
        }
    }

    public void SetRound(short round)
    {
        labelRoundNum.text = round.ToString();
    }

    public void ChangeHeroBuff(bool left, int heroIndex, List<int> buffList)
    {
        if (left)
        {
            leftPvpInfo.ChangeHeroBuff(heroIndex, buffList);
        }
        else
        {
            rightPvpInfo.ChangeHeroBuff(heroIndex, buffList);
        }
    }

    public void ClearOneHeroIcon(bool left, int heroIndex)
    {
        if (left)
        {
            leftPvpInfo.ClearOneHeroIcon(heroIndex);
        }
        else
        {
            rightPvpInfo.ClearOneHeroIcon(heroIndex);
        }
    }

    public void SetHeroInfo(bool left, long curHp, long maxHp, int curMp)
    {
        if (left)
        {
            leftPvpInfo.SetHeroInfo(curHp, maxHp, curMp);
        }
        else
        {
            rightPvpInfo.SetHeroInfo(curHp, maxHp, curMp);
        }
    }

    public void ShowSkillDamage(long damage)
    {
        // Zero or negative damage shows nothing. The BattleBehaviorDamage component is added once,
        // kept in behaviorDamage and re-initialised on each hit.
        if (damage > 0)
        {
            if (behaviorDamage == null)
            {
                behaviorDamage = skillDamageObj.AddComponent<BattleBehaviorDamage>();
            }
            skillDamageNum.text = damage.ToString();
            behaviorDamage.Init(skillDamageObj.transform);
        }
    }

    public void SetHeroKillCombo(bool left, int combo)
    {
        if (left)
        {
            // Both branches pass true as the first argument, left in this one and !left in the
            // other, so the combo shows whenever combo is above 0.
            leftPvpInfo.SetHeroKillCombo(left, combo);
        }
        else
        {
            rightPvpInfo.SetHeroKillCombo(!left, combo);
        }
    }

    public void ShowCastSkillBlack(bool show)
    {
        sprCastSkillBlack.gameObject.SetActive(show);
        // Alpha is forced to 0.75 on every call, including when hiding.
        sprCastSkillBlack.alpha = 0.75f;
    }

    public void ShowSkillName(Transform ownerTrans, string skillName, float yOffset)
    {
        labelSkillName.text = skillName;
        // Scale-in over 0.2 seconds keyed by this panel's instance id, so _OnClose can stop it.
        UIAnimCenter.StartAnim(GetInstanceID(), uiSkillName.transform, Vector3.one, CurveMethod.Scale_Appear, 0.2f, null, false);
        // Follows ownerTrans with no horizontal offset and the caller's vertical offset.
        uiSkillName.SetFollow(ownerTrans, 0, yOffset);
        uiSkillName.SetDeactiveTime(SHOW_SKILL_NAME_DURATION);
        uiSkillName.gameObject.SetActive(true);
    }

    public void ShowSkipSpeedButton()
    {
        // Each early return leaves the remaining buttons as they were; reaching the end needs all
        // six skip and speed widgets assigned.
        if (sprSpeedOnly == null || labelSpeedOnly == null)
        {
            return;
        }

        sprSpeedOnly.gameObject.SetActive(false);


        if (sprSkip == null || labelSkip == null)
        {
            return;
        }

        sprSkip.gameObject.SetActive(true);
        // The skip button stays visible either way; only its sprite signals whether OnSkipPlay
        // will act.
        canSkipPlay = CanSkipPlay();
        if (canSkipPlay)
        {
            sprSkip.spriteName = SKIP_BUTTON_OPEN;
            labelSkip.text = StormLocalization.Get("Battle_jump");
        }
        else
        {
            sprSkip.spriteName = SKIP_BUTTON_CLOSE;
            labelSkip.text = StormLocalization.Get("Battle_jump");
        }

        if (sprSpeed == null || labelSpeed == null)
        {
            return;
        }

        sprSpeed.gameObject.SetActive(true);
        // Speed 3 is unlocked whenever the normal speed button exists, and the speed starts again
        // at 1.
        canPlaySpeed3 = true;
        PlaySpeed(1);
    }

    //策划战斗专用
    public void ShowOnlySpeedButton()
    {
        // Called from Init after ShowSkipSpeedButton, so the visibility set here overrides what
        // that method set.
        if (sprSpeed == null || sprSkip == null || sprSpeedOnly == null)
        {
            return;
        }
        sprSpeed.gameObject.SetActive(false);
        sprSkip.gameObject.SetActive(false);
        sprSpeedOnly.gameObject.SetActive(true);


    }

    public void PlaySpeed(int speed)
    {
        // Stored before the labels are written, so PlaySpeed(2) shows "x 2" on both;
        // labelSpeedOnly is written only when labelSpeed is assigned.
        lastPlaySpeed = speed;
        Main.SetGameSpeed(speed);
        if (labelSpeed != null)
        {
            labelSpeedOnly.text = labelSpeed.text = "x " + lastPlaySpeed;
        }
    }

    public void OnPlaySpeed()
    {
        // Cycles 1 → 2 → 3 → 1. Without canPlaySpeed3, the step from 2 pops a tip built from
        // towerSpeedThreeLevel and towerSpeedThreeVIP and drops to 1; any other current value
        // returns to 1.
        if (lastPlaySpeed == 1)
        {
            PlaySpeed(2);
        }
        else if (lastPlaySpeed == 2)
        {
            if (canPlaySpeed3)
            {
                PlaySpeed(3);
            }
            else
            {
                string tips = string.Format(StormLocalization.Get("speedThreeSkip"),StaticDataCenter.GetConstVO().towerSpeedThreeLevel, StaticDataCenter.GetConstVO().towerSpeedThreeVIP);
                UIPopTipsManager.PopText(tips, true);
                PlaySpeed(1);
            }
        }
        else
        {
            PlaySpeed(1);
        }
    }

    private bool CanSkipPlay()
    {
        // Checks run in order and the first match wins: boss battle types, then Main.myIcon equal
        // to 1, then Tower, which defers entirely to InfiniteTowerDataCenter; other types pass on
        // role level or VIP.
        if (PvpDataCenter.pvpType == EmPVPType.WorldBoss||PvpDataCenter.pvpType==EmPVPType.ClubBoss)
        {
            return true;
        }
        if (Main.myIcon==1)
        {
            return true;
        }
        if (PvpDataCenter.pvpType == EmPVPType.Tower)
        {
            return InfiniteTowerDataCenter.CouldSKipPVP();
        }
        int skipLv = NewFunctionTemplateVODataCenter.GetTemplateVO((int)EmOpenFunctionType.Battle_Skip, true).openLv;

        // For example, role level 30 against an openLv of 25 returns true before the VIP template
        // is read.
        if (RoleDataCenter.roleInfoData.roleInfoBean.lv >= skipLv)
        {
            return true;
        }
        VipPrivilegeTemplateVO vipVO = RoleDataCenter.GetVipPrivilegeTemplateVo();
        if (vipVO.pvpSkip>0)
        {
            return true;
        }
        return false;
    }

    public void OnSkipPlay()
    {
        // Shows a tip and does nothing else while skipping is unavailable.
        if (!canSkipPlay)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("clickTips40"));
            return;
        }
        LevelManagerPVP.instance.SkipBattle();
    }

    public void OnBuffTipsClick()
    {
        if (buffDetailsObj != null)
        {
            buffDetailsObj.SetActive(false);
        }
    }

    public void ShowPlannnerTalk(EmHitPlannnerPopType type)
    {
        if (plannnerTalkObj == null)
        {
            return;
        }
        // Looks the component up on each call and adds it only when absent, so repeated talks
        // reuse one component.
        behaviorPlannnerTalk = plannnerTalkObj.GetComponent<BattleBehaviorPlannnerTalk>();
        if (behaviorPlannnerTalk == null)
        {
            behaviorPlannnerTalk = plannnerTalkObj.AddComponent<BattleBehaviorPlannnerTalk>();
        }

        plannnerTalkObj.SetActive(true);
        lblPlannerTalk.text = HitPlannnerDataCenter.GetPopTip(type);
        behaviorPlannnerTalk.Init(plannnerTalkObj.transform);
    }

    public void ShowBuffStack(bool isLeft, int heroIndex, int buffStackCount, ActorAIBase actor)
    {
        // A hero that already has a widget is updated in place. On a miss TryGetValue leaves item
        // null, which sends control to the pooled path below; that path takes a free widget and
        // records it under the hero index.
        PvpBuffStackCtrl item;
        if (isLeft)
        {
            if (leftBuffStackDic.TryGetValue(heroIndex, out item))
            {
                item.SetActor(actor, buffStackCount.ToString());
            }
        }
        else
        {
            if (rightBuffStackDic.TryGetValue(heroIndex, out item))
            {
                item.SetActor(actor, buffStackCount.ToString());
            }
        }

        if (item == null)
        {
            // Null only if the pool yields no widget; then nothing is shown.
            item = GetUnusedItem();
            if (item == null)
            {
                return;
            }
            item.SetActor(actor, buffStackCount.ToString());
            if (isLeft)
            {
                leftBuffStackDic.Add(heroIndex, item);
            }
            else
            {
                rightBuffStackDic.Add(heroIndex, item);
            }
        }
    }

    public void ClearBuffStack(bool isLeft, int heroIndex)
    {
        PvpBuffStackCtrl item;
        if (isLeft)
        {
            if (leftBuffStackDic.TryGetValue(heroIndex, out item))
            {
                // Clears the widget and drops the mapping, so the next ShowBuffStack for this hero
                // fetches a widget from the pool again.
                item.Clear();
                leftBuffStackDic.Remove(heroIndex);
            }
        }
        else
        {
            if (rightBuffStackDic.TryGetValue(heroIndex, out item))
            {
                item.Clear();
                rightBuffStackDic.Remove(heroIndex);
            }
        }
    }

    public void ClearAllBuffStack()
    {
        // Puts the template widget itself into the pool, so GetUnusedItem can hand it out before
        // any clone is made.
        if (!buffStackList.Contains(buffStackItem))
        {
            buffStackList.Add(buffStackItem);
        }

        foreach (KeyValuePair<int, PvpBuffStackCtrl> pair in leftBuffStackDic)
        {
            if (pair.Value != null)
            {
                pair.Value.Clear();
            }
        }
        foreach (KeyValuePair<int, PvpBuffStackCtrl> pair in rightBuffStackDic)
        {
            if (pair.Value != null)
            {
                pair.Value.Clear();
            }
        }
        // Only the maps are emptied; widgets stay in buffStackList for reuse.
        leftBuffStackDic.Clear();
        rightBuffStackDic.Clear();
    }

    private PvpBuffStackCtrl GetUnusedItem()
    {
        PvpBuffStackCtrl item = null;
        // Scans the whole pool without breaking, so the last widget whose actorFollow is null
        // wins; if none is free a new clone is made and pooled.
        for (int i = 0; i < buffStackList.Count; i++)
        {
            if (buffStackList[i].actorFollow == null)
            {
                item = buffStackList[i];
            }
        }
        if (item == null)
        {
            item = CreateBuffStackItem();
            buffStackList.Add(item);
        }

        return item;
    }

    private PvpBuffStackCtrl CreateBuffStackItem()
    {
        // Clone of the template under the same parent, with position zeroed, unit scale and no
        // rotation.
        GameObject itemObj = GameObject.Instantiate(buffStackItem.gameObject);
        itemObj.transform.parent = buffStackItem.transform.parent;
        itemObj.transform.localPosition = Vector3.zero;
        itemObj.transform.localScale = Vector3.one;
        itemObj.transform.localRotation = Quaternion.identity;
        PvpBuffStackCtrl ctrl = itemObj.GetComponent<PvpBuffStackCtrl>();
        return ctrl;
    }

}
