/*
 * Plays the world boss battle result sequence. First the title animates, then the reward grid and
 * a damage line appear, and finally the replay and OK buttons; each step starts from the previous
 * animation's finish callback. The result message is read from PvpDataCenter and kept for the
 * later steps. In a club PvP battle the title goes straight to the buttons and skips the rewards.
 * The OK button returns to the club battle scene or to the city world boss panel, clearing the
 * stored result first.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldBossResultKillPanel : MonoBehaviour
{
    public FbJieSuanWinTitleAnimation titleAnimation;
    public FbJieSuanStarAnimation starAnimation;
    public FbJieSuanWinAwardGridAnimation awardGridAnimation;
    public FbJieSuanWinBtnAnimation okBtnAnimation;
    public FbJieSuanWinBtnAnimation replayBtnAnimation;

    public AwardGridCtrl awardGrid;
    public UILabel lblHarm;

    private GC_Boss_battle_reward_Msg worldBossresultMsg;
    private List<LotteryRewardInfo> rewardDataLst = new List<LotteryRewardInfo>();

    public bool test;

    void Update()
    {
        // Setting test in the Inspector replays the sequence once from the stored result.
        if (test)
        {
            SetWorldBossData(PvpDataCenter.worldBossBattleResult);
            test = false;
        }
    }

    private void InitUI()
    {
        // Hides every animated part so each showing starts from the same state.
        lblHarm.gameObject.SetActive(false);
        starAnimation.gameObject.SetActive(false);
        titleAnimation.gameObject.SetActive(false);
        awardGridAnimation.gameObject.SetActive(false);
        okBtnAnimation.gameObject.SetActive(false);
        replayBtnAnimation.gameObject.SetActive(false);
    }

    public void OnOpenPanel()
    {
        gameObject.SetActive(true);
        SetWorldBossData(PvpDataCenter.worldBossBattleResult);
    }

    public void OnClosePanel()
    {
        gameObject.SetActive(false);
    }

    public void SetWorldBossData(GC_Boss_battle_reward_Msg result)
    {
        InitUI();

        worldBossresultMsg = result;

        // The message is stored before the null check, so a null result also clears the kept
        // message and leaves everything hidden.
        if (result == null)
        {
            Debug.LogError("There is no worldBoss battle resutl");
            return;
        }

        ShowTitle();
    }

    public void ShowTitle()
    {
        titleAnimation.gameObject.SetActive(true);

        if (Main.IsInClubPvpBattle())
        {
            titleAnimation.Play(ShowReplayBtn);
        }
        else
        {
            titleAnimation.Play(ShowAwardGrid);
        }
    }

    /// <summary>
    /// Plays three stars, then continues to the reward grid.
    /// </summary>
    public void ShowStar()
    {
        starAnimation.gameObject.SetActive(true);
        starAnimation.Play(3, ShowAwardGrid);
    }

    public void ShowAwardGrid()
    {
        awardGridAnimation.gameObject.SetActive(true);

        // 金币充当第一个奖励
        if (rewardDataLst.Count == 0)
        {
            LotteryRewardInfo gold = new LotteryRewardInfo();
            gold.itemId = 0;
            gold.itemType = 1;
            gold.isMessage = 0;
            rewardDataLst.Add(gold);

            LotteryRewardInfo tokenInfo = new LotteryRewardInfo();
            tokenInfo.itemId = StaticDataCenter.GetConstVO().worldBossKillgift;
            tokenInfo.itemType = (int)EItemType.NormalItem;
            tokenInfo.itemCount = 1;
            tokenInfo.isMessage = 1;
            rewardDataLst.Add(tokenInfo);
        }
        rewardDataLst[0].itemCount = worldBossresultMsg.gold;
        awardGrid.ShowAwards(rewardDataLst, false);

        lblHarm.gameObject.SetActive(true);
        var bossVo = WorldBossTemplateVODataCenter.GetTemplateVO(worldBossresultMsg.bossId);
        // Damage as a percentage of boss HP: hurt 250 against hp 1000 gives 25. If that comes out
        // 0 while hurt is positive, 1 is used so any damage reads at least 1%.
        float figure = worldBossresultMsg.hurt * 100 / bossVo.hp;
        if (figure == 0 && worldBossresultMsg.hurt>0 )
        {
            figure = 1;
        }
        lblHarm.text = string.Format("{0}{1}%({2})",StormLocalization.Get("WorldBossResult_HarmValue"), figure, worldBossresultMsg.hurt);

        awardGridAnimation.Play(ShowReplayBtn);
    }

    public void ShowReplayBtn()
    {
        // The replay and OK buttons animate in together.
        replayBtnAnimation.Play(true);
        ShowOKBtn();
    }

    public void ShowOKBtn()
    {
        okBtnAnimation.Play(true);
    }

    public void OnBtnReplayClicked()
    {
        LevelManagerPVP.instance.Replay();
        // Replay starts before the result panel closes.
        UIPanelManagerLocal.instance.ClosePanel("Battle/WorldBossResultPanel", false);
    }

    public void OnBtnOKClicked()
    {
        if (Main.IsInClubPvpBattle())
        {
            // The club branch clears its end message before switching scenes; the city branch
            // clears the boss result and sets the panel to open once the city loads.
            ClubBattleDataCenter.warEndMsg = null;
            Main.StartClubBattleScene();
        }
        else
        {
            PvpDataCenter.worldBossBattleResult = null;
            Main.SetChangeScenePanel("City/WorldBossUIPanel");
            Main.StartCityScene();
        }
        
    }
}
