/*
 * Shows one castle on the club battle entrance map. Init picks the PVE or PVP icon and name, the
 * pass mark and the "helped" marker. UpdateHeroHelp fills the help or pass count and moves the
 * panel's battle-start effect. Tapping sets castleClicked and asks for the battle status. The
 * entrance panel later calls CheckCastleClick, which opens the PVP panel or the hero-help panel
 * for this castle.
 */
using UnityEngine;

public class UIClubFbCastle : MonoBehaviour {
    public const string SPRITE_PVE = "type_pve";
    public const string SPRITE_PVP = "type_pvp";

    private const string CLUB_BATTLE_PVECOMPLETETODY = "club_battle_pvecompletetody";
    private const string CLUB_BATTLE_PVPCOMPLETETODY = "club_battle_pvpcompletetody";
    private const string CLUB_BATTLE_PVE_UNCOMPLATETODAY = "club_battle_pve_uncomplatetoday";


    public static Color HELP_NUM_NORMAL_COLOR = Color.white;
    public static Color HELP_NUM_WARN_COLOR = Color.red;


    public UISprite sprPve;
    public UILabel labelPve;
    public UISprite sprPass;
    public UILabel labelHelp;
    public GameObject helpedGo;
    public UILabel labelHelpTips;

    private ClubCastleInfo castleInfo;

    public bool castleClicked;

    public void Init(ClubCastleInfo info)
    {
        castleInfo = info;

        // A null info marks the slot as empty. It clears the pending click and hides the castle.
        if (castleInfo == null)
        {
            Clear();
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);

        ClubBattleTemplateVO battleVO = ClubBattleTemplateVODataCenter.GetTemplateVO(castleInfo.castleId);

        string name = string.Empty;

        // Until PVE is complete the castle shows as PVE. The localization key is the template
        // nameID plus "_pve" or "_pvp".
        if (castleInfo.isCompletePve == 0)
        {
            sprPve.spriteName = SPRITE_PVE;
            if (battleVO != null)
            {
                name = StormLocalization.Get(battleVO.nameID + "_pve");
            }

        }
        else
        {
            sprPve.spriteName = SPRITE_PVP;
            if (battleVO != null)
            {
                name = StormLocalization.Get(battleVO.nameID + "_pvp");
            }            
        }
        // Resizes the sprite to the new sprite's own size.
        sprPve.MakePixelPerfect();
        labelPve.text = name;


        sprPass.gameObject.SetActive(castleInfo.isFinishPvp ==1);

        // Marks the castle that holds the player's own castle id.
        helpedGo.SetActive(castleInfo.castleId == ClubBattleDataCenter.myCastleId);
    }

    public void UpdateHeroHelp()
    {
        if (castleInfo == null)
            return;

        bool hasHelped = castleInfo.castleId == ClubBattleDataCenter.myCastleId;

        int helpCount = ClubBattleDataCenter.GetHeroHelpNumber(castleInfo.castleId);

        // During a battle the label shows the pass count against the help count. The battle-start
        // effect sits on the player's own castle until their battle is passed.
        if (ClubBattleDataCenter.IsFighting())
        {
            string text = StormLocalization.Get("clubfb_passnum");
            int passCount = ClubBattleDataCenter.GetHeroPassNumber(castleInfo.castleId);
            labelHelp.text = string.Format(text, passCount, helpCount);
            labelHelp.color = HELP_NUM_NORMAL_COLOR;

            helpedGo.SetActive(false);

            if (hasHelped)
            {
                if (ClubBattleDataCenter.isMyBattlePassed)
                {
                    UIClubFbEntrancePanel.instance.HideKaiZhanEffect();
                }
                else
                {
                    UIClubFbEntrancePanel.instance.ShowKaiZhanEffect(sprPve.transform);
                }                
            }

            labelHelpTips.gameObject.SetActive(false);

        }
        else
        {
            // Outside a battle the label shows the help count against the configured helpNum. It
            // turns red while the count is below clubFbHelpTipNum.
            string text = StormLocalization.Get("club_help_num");
            labelHelp.text = string.Format(text, helpCount, StaticDataCenter.GetClubConstVO().helpNum);
            helpedGo.SetActive(hasHelped);

            if (helpCount >= StaticDataCenter.GetClubConstVO().clubFbHelpTipNum)
            {
                labelHelp.color = HELP_NUM_NORMAL_COLOR;

                labelHelpTips.gameObject.SetActive(false);
            }
            else
            {
                labelHelp.color = HELP_NUM_WARN_COLOR;
                // The bubble tip appears only if the player's own hero has not helped, and it
                // hides itself after 5 seconds.
                if (ClubBattleDataCenter.IsMyHeroHelped())
                {
                    labelHelpTips.gameObject.SetActive(false);
                }
                else
                {
                    labelHelpTips.gameObject.SetActive(true);
                    labelHelpTips.text = StormLocalization.Get("clubfb_helptips");

                    Invoke("HideBubbleTips", 5);
                }
            }
        }        
    }

    public void HideBubbleTips()
    {
        // CancelInvoke with no argument cancels every pending Invoke on this behaviour, not just
        // the timed hide.
        CancelInvoke();
        labelHelpTips.gameObject.SetActive(false);
    }

    public void Clear()
    {
        castleClicked = false;
        castleInfo = null;
    }

    public void CheckCastleClick()
    {
        // The flag is cleared before opening, so a later status or enter callback does not open a
        // second panel for the same tap.
        if (castleClicked)
        {
            castleClicked = false;
            // During a battle, a castle whose PVE is complete opens the PVP panel. Every other
            // case opens the hero-help panel.
            if (ClubBattleDataCenter.IsFighting() && castleInfo.isCompletePve == 1)
            {
                UIPanelManagerLocal.instance.OpenPanel("Club/ClubFbPVPPanel", castleInfo.castleId);
            }
            else
            {
                UIPanelManagerLocal.instance.OpenPanel("Club/ClubFbHelpHeroPanel", castleInfo.castleId);
            }

        }
    }

    public void OnCastlePVE()
    {
        if (castleInfo == null)
            return;

        castleClicked = true;

        // The panel opens only after the status reply arrives, through the entrance panel's
        // callbacks that call CheckCastleClick.
        ClubBattleDataCenter.RequestBattleStatus();

    }
}
