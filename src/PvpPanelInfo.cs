/*
 * Shows one side of a PvP battle: a row of hero items for the team plus the current hero's
 * portrait, HP slider, MP points and kill combo. InitPlayerInfo lays out and fills the hero row,
 * then defers a grid reposition to the end of the frame. InitHero sets the active hero, and the
 * hasSkill and isHitPlannnerBoss flags it sets decide what later SetHeroInfo calls update.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PvpPanelInfo : MonoBehaviour
{
    public const int HERO_GRID_HEIGHT = 90;

    public HeroPortraitCtrl heroPortraitCtrl;
    public List<PvpheroItemCtrl> heroCtrlList = new List<PvpheroItemCtrl>();
    public PvPHpSlider hpSlider;
    public PvpMpPoint mpPoint;
    public GameObject comoObj;
    public UILabel comoNum;
    public UILabel labelNoSkillTip;
    public PvpHeroListEffect heroListEffect;
    public UIGrid heroGrid;

    private bool hasSkill;
    private bool isHitPlannnerBoss;
    private string hitPlannnerName;
    private BattleBehaviorCombo comboBehavior;

    public void InitPlayerInfo(PvpPlayerInfo pvpPlayerInfo, bool isMe = false)
    {
        List<HeroBean> tempList = new List<HeroBean>();
        hitPlannnerName = pvpPlayerInfo.name;
        for (int i = 0; i < pvpPlayerInfo.heroBeanList.Count; i++)
        {
            // Only entries from index 8 onward go into tempList; the first eight are left out.
            if (i > 7)
            {
                tempList.Add(pvpPlayerInfo.heroBeanList[i]);
            }
        }

        // Item i sits 90 × i units out, leftward for the left side and rightward for the right, so
        // item 2 on the left is at x = -180.
        Vector3 lor = isMe ? Vector3.left : Vector3.right;
        for (int i = 0; i < heroCtrlList.Count; i++)
        {
            heroCtrlList[i].transform.localPosition = lor * HERO_GRID_HEIGHT * i;
            heroCtrlList[i].name = "PvpheroItemCtrl " + i;
        }
        for (int i = heroCtrlList.Count; i < tempList.Count; i++)
        {
            // Clones heroCtrlList[0], so the list needs at least one item; clones are added until
            // there is one item per shown hero.
            PvpheroItemCtrl ctrl = UnityEngine.Object.Instantiate(heroCtrlList[0]);
            ctrl.transform.parent = heroGrid.transform;
            ctrl.transform.localScale = Vector3.one; 

            ctrl.transform.localPosition = lor * HERO_GRID_HEIGHT * i;
            ctrl.name = "PvpheroItemCtrl " + i;

            heroCtrlList.Add(ctrl);
        }

        for (int i = 0; i < tempList.Count; i++)
        {
            heroCtrlList[i].gameObject.SetActive(true);
            heroCtrlList[i].SetInfo(tempList[i]);
        }

        // Items beyond the current team, such as those left from a larger team, are hidden.
        for (int i = tempList.Count; i < heroCtrlList.Count; i++)
        {
            heroCtrlList[i].gameObject.SetActive(false);
        }
        gameObject.SetActive(true);

        StartCoroutine(RepositionGrid());
    }

    private IEnumerator RepositionGrid()
    {
        // Waiting for the end of the frame lets the activation changes above take effect before
        // the grid lays out.
        yield return new WaitForEndOfFrame();
        heroGrid.repositionNow = true;
        heroGrid.Reposition();
    }

    public void InitHero(string roleName, long maxHp, int traitLv, int fightCap, int skillNum, HeroTemplateVO heroVO, List<int> buffList, int curMp, List<HeroSkin> skinList)
    {
        if (heroVO != null)
        {
            hasSkill = skillNum > 0;
            if (labelNoSkillTip != null)
            {
                labelNoSkillTip.gameObject.SetActive(!hasSkill);
            }
            // A fightCap of -1 in a HitPlannner battle marks the boss: its portrait uses the boss
            // template's icon and the side's name coloured by hero star, and its HP uses percent
            // mode, which SetHeroInfo never updates.
            isHitPlannnerBoss = (fightCap == -1 && PvpDataCenter.pvpType == EmPVPType.HitPlannner);

            if (isHitPlannnerBoss)
            {
                int icon;
                anniversaryBossTemplateVO bossVO = HitPlannnerDataCenter.GetCurPlannnerVO();
                if (bossVO != null)
                {
                    icon = bossVO.headPortrait;
                    HeroTemplateVO heroTemplateVO = HeroTemplateVODataCenter.GetTemplateVO(bossVO.heroId, true);
                    if (heroTemplateVO != null)
                    {
                        string roleNametemp = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(heroTemplateVO.star), hitPlannnerName);
                        heroPortraitCtrl.SetPortrait(roleNametemp, icon, fightCap);
                    }
                }

                hpSlider.InitHpByPercent();
            }
            else
            {
                heroPortraitCtrl.SetPortrait(skinList,heroVO, traitLv, fightCap);
                hpSlider.InitHp(maxHp);
            }

            mpPoint.InitValue(curMp);

            comoObj.SetActive(false);
        }
    }

    public void ClearHeroList()
    {
        for (int i = 0; i < heroCtrlList.Count; i++)
        {
            heroCtrlList[i].gameObject.SetActive(false);
        }
    }

    public void ChangeHeroBuff(int heroIndex, List<int> buffList)
    {
        // Hero indices are offset by pvpBattleHeroSize; with a size of 8, heroIndex 10 updates
        // item 2, and indices below the size are ignored.
        int index = heroIndex - StaticDataCenter.pvpBattleHeroSize;
        if (index >= 0 && heroCtrlList.Count > index)
        {
            heroCtrlList[heroIndex - StaticDataCenter.pvpBattleHeroSize].UpdateBuff(buffList);
        }
    }

    public void ClearOneHeroIcon(int heroIndex)
    {
        // Here heroIndex is used directly, without the offset ChangeHeroBuff applies, and the grid
        // is repositioned after the change.
        if (heroCtrlList.Count > heroIndex)
        {
            heroCtrlList[heroIndex].SecondTeamHeroEnter();
            heroGrid.Reposition();
        }

    }
    public void SetHeroInfo(long curHp, long maxHp, int curMp)
    {
        // Negative HP is clamped to 0; MP updates only when the hero has skills.
        if (curHp < 0)
        {
            curHp = 0;
        }
        if (hasSkill)
        {
            mpPoint.SetValue(curMp);
        }
        if (!isHitPlannnerBoss)
        {
            hpSlider.SetHp(maxHp, curHp);
        }
    }

    public void SetHeroKillCombo(bool isMe, int combo)
    {
        // Shows the combo only when isMe is set and the count is positive, adding
        // BattleBehaviorCombo once and reusing it; otherwise the combo object is hidden.
        if (isMe && combo > 0)
        {
            if (comboBehavior == null)
            {
                comboBehavior = comoObj.AddComponent<BattleBehaviorCombo>();
            }
            comoNum.text = combo.ToString();
            comboBehavior.Init(comoNum);
        }
        else
        {
            comoObj.SetActive(false);
        }
    }
}
