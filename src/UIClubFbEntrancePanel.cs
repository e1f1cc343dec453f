/*
 * Runs the club battle entrance screen. Opening sets the static instance, hides every castle,
 * subscribes four data callbacks and fills the first-kill labels. Closing removes the same
 * callbacks and clears instance. The enter data re-initialises each castle. Status data either
 * requests entry or runs any pending castle tap. Hero-help updates refresh the tips and every
 * castle's counts. Castles call ShowKaiZhanEffect and HideKaiZhanEffect through instance, so both
 * rely on the panel being open.
 */
using UnityEngine;

public class UIClubFbEntrancePanel : UIPanelCtrlBase
{
    /// <summary>
    /// Offset of the battle-start effect inside the castle icon it is parented to.
    /// </summary>
    public static Vector3 kaizhanLocalPos = new Vector3(-60,0,0);
    /// <summary>
    /// Set only while the panel is open. UIClubFbCastle dereferences it without a null check.
    /// </summary>
    public static UIClubFbEntrancePanel instance;

    public UIClubFbCastle[] castleUIArray;
    public UILabel labelLevelName;
    public  UILabel labelFirstKillClub;
    public UILabel labelFirstKillName;
    public UILabel labelTips;
    public GameObject kaizhanGo;

    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        InitUI();
        RequestDataFromDataCenter(true);
        UpdateFirstKill();
    }

    protected override void _OnClose()
    {
        // Removes the same four handlers added on open, so no callback reaches a closed panel.
        RequestDataFromDataCenter(false);
        instance = null;
    }

    private void InitUI()
    {
        // Init(null) hides each castle and drops any pending tap before data arrives.
        for (int i = 0; i < castleUIArray.Length; i++)
        {
            castleUIArray[i].Init(null);
        }
    }

    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {

            DynamicDataCenter.RequestData(EmDataType.CLUB_BATTLE_ENTER, ShowCastleInfo);
            DynamicDataCenter.RequestData(EmDataType.CLUB_BATTLE_STATUS, UpdateCastleStatus);
            // Both hero-help events share one handler, since either can change the tips and
            // counts.
            DynamicDataCenter.RequestData(EmDataType.CLUB_BATTLE_HERO_UPDATE, UpdateHeroHelp);
            DynamicDataCenter.RequestData(EmDataType.CLUB_BATTLE_MY_HERO, UpdateHeroHelp);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_ENTER, ShowCastleInfo);
            DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_STATUS, UpdateCastleStatus);
            DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_HERO_UPDATE, UpdateHeroHelp);
            DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_MY_HERO, UpdateHeroHelp);


        }
    }

    public void ShowKaiZhanEffect(Transform trans)
    {
        // Reparenting makes the effect follow the given castle icon, and the local offset is
        // applied in that icon's space.
        kaizhanGo.transform.parent = trans;

        kaizhanGo.transform.localPosition = kaizhanLocalPos;
      
        kaizhanGo.gameObject.SetActive(true);
    }

    public void HideKaiZhanEffect()
    {
        kaizhanGo.gameObject.SetActive(false);
    }

    public void ShowCastleInfo(params object[] param)
    {
        // The level template comes from the current fightLevel. The label reads it without a null
        // check.
        ClubLevelTemplateVO levelVO = ClubLevelTemplateVODataCenter.GetTemplateVO(ClubBattleDataCenter.fightLevel);
        labelLevelName.text = StormLocalization.Get(levelVO.levelName);

        // Hidden first, so only a later UpdateHeroHelp for the player's own castle shows it again.
        HideKaiZhanEffect();

        // Castle slots and castle infos are paired by index up to the shorter length, and slots
        // beyond that stay hidden from InitUI. CheckCastleClick runs right after Init, so a tap
        // made before the enter data arrived is handled now.
        for (int i = 0; i < castleUIArray.Length && i < ClubBattleDataCenter.clubCastleInfos.Length; i++)
        {
            if (castleUIArray[i] != null)
            {
                castleUIArray[i].Init(ClubBattleDataCenter.clubCastleInfos[i]);
                castleUIArray[i].CheckCastleClick();
            }
        }
    }

    public void UpdateHeroHelp(params object[] param)
    {
        // During a battle the tip reports whether the player's battle is passed. Otherwise it
        // reports whether the player's hero has helped.
        if (ClubBattleDataCenter.IsFighting())
        {
            if (ClubBattleDataCenter.isMyBattlePassed)
            {
                labelTips.text = StormLocalization.Get("clubfb_alreadypass");
            }
            else
            {
                labelTips.text = StormLocalization.Get("clubfb_notpass");
            }
        }
        else
        {
            if (ClubBattleDataCenter.IsMyHeroHelped())
            {
                labelTips.text = StormLocalization.Get("clubfb_alreadyhelp");
            }
            else
            {
                labelTips.text = StormLocalization.Get("clubfb_nothelp");
            }
        }

        for (int i = 0; i < castleUIArray.Length && i < ClubBattleDataCenter.clubCastleInfos.Length; i++)
        {
            if (castleUIArray[i] != null)
            {
                castleUIArray[i].UpdateHeroHelp();
            } 
        }
    }

    public void UpdateCastleStatus(params object[] param)
    {
        // An empty status update, or a false first parameter, handles any pending castle tap at
        // once.
        if (param.Length == 0)
        {
            for (int i = 0; i < castleUIArray.Length && i < ClubBattleDataCenter.clubCastleInfos.Length; i++)
            {
                if (castleUIArray[i] != null)
                {
                    castleUIArray[i].CheckCastleClick();
                }
            }
        }
        else
        {
            bool isOk = (bool)param[0];
            // A true status does not open anything yet. It requests entry, and ShowCastleInfo,
            // registered for CLUB_BATTLE_ENTER, also runs CheckCastleClick.
            if (isOk)
            {
                ClubBattleDataCenter.RequestEnterBattle();
            }
            else
            {
                for (int i = 0; i < castleUIArray.Length && i < ClubBattleDataCenter.clubCastleInfos.Length; i++)
                {
                    if (castleUIArray[i] != null)
                    {
                        castleUIArray[i].CheckCastleClick();
                    }
                }
            }
        }
    }

    public void UpdateFirstKill()
    {
        // A missing message or an empty club name shows the localized "none" texts for both
        // labels.
        if (ClubBattleDataCenter.firstKillMsg == null || string.IsNullOrEmpty(ClubBattleDataCenter.firstKillMsg.clubName))
        {
            labelFirstKillClub.text = StormLocalization.Get("clubfb_firstkillclub_none");
            labelFirstKillName.text = StormLocalization.Get("clubfb_firstkilllord_none");
        }
        else
        {
            labelFirstKillClub.text = ClubBattleDataCenter.firstKillMsg.clubName;
            labelFirstKillName.text = ClubBattleDataCenter.firstKillMsg.clubLordName;
        }
    }


    /// <summary>
    /// 查看排行
    /// </summary>
    public void OnBtnRank()
    {
        UIPanelManagerLocal.instance.OpenPanel("Club/ClubFBRankPanel");
    }

    /// <summary>
    /// 明日可打
    /// </summary>
    public void OnBtnTomorrow()
    {
        UIPanelManagerLocal.instance.OpenPanel("Club/ClubFBSelectedLevelPanel");
    }

    /// <summary>
    /// 副本奖励
    /// </summary>
    public void OnBtnAward()
    {
    }

    public void OnBtnHelp() 
    {
        // The help panel gets the localized club battle help text as its argument.
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("clubbattle_help"));
    }

    public override void CloseClick() {
        // After the normal close, the club scene is started.
        base.CloseClick();
        Main.StartClubScene();
    }
}
