/*
 * Builds the defeat screen. Each SetInfo call raises a per-wave defeat counter kept in
 * PlayerPrefs, picks the tips to show and hands them to a paged grid with wrap-around next and
 * previous buttons. A tip is chosen in one of two ways: a one-off triggered tip, which is then
 * flagged and skipped afterwards, or a random number of distinct random tips. The buttons return
 * to the city or restart the matching battle mode.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class FbJieSuanLoseUIPanel : MonoBehaviour
{
    public GameObject titleObj;
    public GameObject backBtn;
    public GameObject refightBtn;

    public UIScrollView scrollView;
    public UISuperGrid superGrid;
    public GameObject gridTemp;
    public GameObject nextBtn;
    public GameObject prevBtn;

    public bool test;
    private List<BattlefailureTemplateVO> failureList;

    private const string typeGuanqia = "PveLoseTip";
    private const string typeRandomComplateState = "PveLoseComplate";
    private int curryLoseTimes;
    private int CurrySelectIndex;


    public void SetInfo(GC_War_End_Msg msg)
    {
        // PlayerPrefs returns 0 for a missing key, so the first defeat on a wave stores 1, the
        // second stores 2, and so on.
        curryLoseTimes = GetLoseTipState(typeGuanqia + Main.waveID);
        SetLoseTipState(typeGuanqia + Main.waveID, ++curryLoseTimes);
        InitFailureList();

        // InitUI hides the back and refight buttons, and ShowBackBtn shows them again right after.
        InitUI();
        ShowTitle();
        ShowBackBtn();
        ShowEnhanceWays();
    }

    private void InitFailureList()
    {

        if (failureList == null) { failureList = new List<BattlefailureTemplateVO>(); }
        else { failureList.Clear(); }

        System.Random random = new System.Random();
        List<int> randomKeyList = new List<int>();

        foreach (RandomTemplateVO vo in RandomTemplateVODataCenter.instance.array)
        {
            if (vo.judge == 1)//需要判断触发条件
            {
                // Completion is stored per typeId and wave; for example, typeId 2 on wave 7 checks
                // the tag "PveLoseComplate27".
                if (GetLoseTipState(typeRandomComplateState + vo.typeId + Main.waveID) == 1) { continue; }

                // Type 1 fires on the first defeat at the wave named by argument. Type 2 fires
                // when the defeat count on this wave equals argument.
                if ((vo.typeId == 1 && Main.waveID == vo.argument && curryLoseTimes == 1) || (vo.typeId == 2 && curryLoseTimes == vo.argument))
                {
                    BattlefailureTemplateVO battlefailureTemplate = BattlefailureTemplateVODataCenter.GetTemplateVO(vo.battlefailureId);
                    if (battlefailureTemplate != null)
                    {
                        failureList.Add(battlefailureTemplate);
                        // The flag is written before returning, so this tip is skipped on later
                        // defeats at this wave.
                        SetLoseTipState(typeRandomComplateState + vo.typeId + Main.waveID, 1);
                        return; //暂限制触发用提示，每次只能产生一个，因为这些提示只能产生一次
                    }
                }
            }
            else { randomKeyList.Add(vo.ID); }
        }

        // 随机得到一个不需要判断的提示
        int ownKey = random.Next(0, randomKeyList.Count);
        // One entry without a trigger condition is picked at random only to supply the range for
        // how many tips to draw. random.Next excludes its upper bound, hence randomMax + 1: limits
        // of 2 and 3 yield 2 or 3 tips.
        RandomTemplateVO tempVO = RandomTemplateVODataCenter.GetTemplateVO(randomKeyList[ownKey]);
        // 随机得到需要产生的提示数量
        int count = random.Next(tempVO.randomLimit, tempVO.randomMax + 1);


        // 再随机补充数据, 数据的key列表
        randomKeyList.Clear();
        // The pool holds every failure template ID, and each draw removes the picked ID, so no tip
        // appears twice.
        foreach (BattlefailureTemplateVO vo in BattlefailureTemplateVODataCenter.instance.array)
        {
            randomKeyList.Add(vo.ID);
        }

        // Count drops by one per pass while i grows by one, so their sum stays at the starting
        // pool size and caps the number of draws at that size.
        for (int i = 0; i < count && i < randomKeyList.Count + i; i++)
        {
            // 随机得到列表的
            ownKey = random.Next(0, randomKeyList.Count);
            BattlefailureTemplateVO battlefailureTemplate = BattlefailureTemplateVODataCenter.GetTemplateVO(randomKeyList[ownKey]);
            // A missing template still uses up a draw and removes its ID.
            if (battlefailureTemplate == null)
            {
                randomKeyList.Remove(randomKeyList[ownKey]);
                continue;
            }

            failureList.Add(battlefailureTemplate);
            randomKeyList.Remove(randomKeyList[ownKey]);
        }
    }

    public void ShowTitle()
    {
        titleObj.gameObject.SetActive(true);
    }

    private void ShowEnhanceWays()
    {
        // Paging buttons appear only when there is more than one tip.
        nextBtn.SetActive(failureList.Count > 1);
        prevBtn.SetActive(failureList.Count > 1);

        superGrid.SetInfoList(failureList, gridTemp, false, true);
    }

    void ViewSelect(int index)
    {
        // The index is kept only when the grid returns an object for it; a failed lookup leaves
        // the selection unchanged.
        GameObject ret = superGrid.GetItemObjectByDataIndex(index);
        if (ret != null)
        {
            CurrySelectIndex = index;
            scrollView.centerOnChild.CenterOn(ret.transform);
        }
    }

    public void OnClickNextBtn()
    {
        // Selection wraps around: with three items, next from index 2 goes to 0 and previous from
        // 0 goes to 2.
        if (CurrySelectIndex >= (superGrid.itemInfoCount - 1))
        {
            ViewSelect(0);
        }
        else
        {
            ViewSelect(CurrySelectIndex + 1);
        }
    }

    public void OnClickPrevBtn()
    {
        if (CurrySelectIndex >= 1)
        {
            ViewSelect(CurrySelectIndex - 1);
        }
        else
        {
            ViewSelect(superGrid.itemInfoCount - 1);
        }
    }

    public void ShowBackBtn()
    {
        backBtn.SetActive(true);
        refightBtn.SetActive(true);
    }

    private void InitUI()
    {
        backBtn.gameObject.SetActive(false);
        refightBtn.gameObject.SetActive(false);
    }

    public void OnBtnRefightClicked()
    {
        // Closes the settlement panel before the replay scene starts.
        UIPanelManagerLocal.instance.ClosePanel("Battle/FbJieSuanUIpanel", false);
        Refight();
    }

    private void Refight()
    {
        if (Main.battleType == BattleType.TEAMFIGHTING_BATTLE)
        {
            Main.StartTeamFightingScene();
        }
        else if (Main.battleType == BattleType.ELITE_BATTLE)
        {
            Main.StartEliteCopyScene();
        }
        else
        {
            if (Main.waveID != 100001)
            {
                Main.StartLevelMapScene(-1, -1, false); //挑战天赋不会打新手副本，所以这里回到章节选择
            }
            else
            {
                BattleFieldDataCenter.StartFirstBattle();
            }
        }
    }

    public void OnBtnReturnToCityClicked()
    {
        Main.StartCityScene();
    }


    public enum enum_LoseTipNoJudgeType
    {
        GuanQia = 1,//不需要被判断的提示，通关同一关下每个产生的次数，防止，防止进入临时活动时候的回去
        LoseTimes = 2,
    }
    private int GetLoseTipsTimes(enum_LoseTipNoJudgeType type, int argument)
    {
        if (type == enum_LoseTipNoJudgeType.GuanQia)
        {
            return GetLoseTipState(typeGuanqia + argument);
        }
        else if (type == enum_LoseTipNoJudgeType.LoseTimes)
        {
            return GetLoseTipState(typeGuanqia);
        }
        return 0;
    }

    public int GetLoseTipState(string tag)
    {
        // Keys combine server ID, role key and tag, so counters are kept separately per server and
        // per character.
        return PlayerPrefs.GetInt(string.Format("{0}_{1}_{2}", LevelManagerLogin.curSlectedGameServer.serverID.ToString(), RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString(), tag));
    }

    public void SetLoseTipState(string tag, int value)
    {
        PlayerPrefs.SetInt(string.Format("{0}_{1}_{2}", LevelManagerLogin.curSlectedGameServer.serverID.ToString(), RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString(), tag), value);
    }
}
