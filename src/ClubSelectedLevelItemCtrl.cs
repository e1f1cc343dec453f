/*
 * Shows one club dungeon level in the level selection grid. SetInfo sets the name, the lock text,
 * the checkbox state and the open marker. It uses the club level, the player's job permission,
 * which levels are open and whether a battle is running. Ticking the checkbox makes this level the
 * selected level, but only if it is open. When the checkbox is disabled, a separate button catches
 * clicks and pops up the reason.
 */
using UnityEngine;

public class ClubSelectedLevelItemCtrl : UISuperGridItemCtrl
{
    const string LEVEL_OPENLEVEL_DES = "CLUB_SELECTEDLEVEL_SHOWLEVEL";
    const string LEVEL_OPENLEVEL_LIMIT = "club_selectedlevel_openlevel_limit";
    const string PERMISSION_LIMIT = "club_selectedlevel_permission_limit";
    const string FIGHTTIME_LIMIT = "club_selectedlevel_fighttime_limit";
    const string LEVEL_WAVE_LIMIT = "club_selectedlevel_openlevel_limit_byWave";

    public UILabel levelNameLable;
    public UILabel openLevel;
    public UIToggle checkBoxBtn;
    public UIButton showOnDisable;
    public GameObject alreadyOpen;

    private ClubLevelTemplateVO levelData;

    void Start()
    {
        // Every checkbox change, on or off, goes to SetCheckBoxState.
        EventDelegate.Set(checkBoxBtn.onChange,SetCheckBoxState);
    }

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // A direct cast, so row data of another type throws here rather than being turned into
        // null.
        levelData = (ClubLevelTemplateVO)data.mDataBase;

        if (levelData == null)
        {
            return;
        }

        levelNameLable.text = StormLocalization.Get(levelData.levelName);

        string desc = string.Empty;
        // Below the level's required club level, the text names that level. Otherwise it shows the
        // wave-limit text.
        if (ClubDataCenter.clubInfo.lv < levelData.openLevel)
        {
            desc = string.Format(StormLocalization.Get(LEVEL_OPENLEVEL_DES), levelData.openLevel);
        }
        else
        {
            desc = string.Format(StormLocalization.Get(LEVEL_WAVE_LIMIT));
        }

        openLevel.text = desc;

        // A job with chooseCopy 0 may not choose, so the checkbox is hidden and both buttons are
        // disabled.
        if (ClubDataCenter.myInfo != null && ClubDataCenter.myJobTempData.chooseCopy == 0)
        {
            checkBoxBtn.gameObject.SetActive(false);
            showOnDisable.isEnabled = false;
            checkBoxBtn.GetComponent<UIButton>().isEnabled = false;
        }
        else if (ClubDataCenter.myJobTempData.chooseCopy == 1)
        {
            checkBoxBtn.gameObject.SetActive(true);
            // The checkbox is usable only for levels up to openLevel and only during a battle.
            // Otherwise showOnDisable is enabled so a click can explain why.
            if (ClubBattleDataCenter.openLevel < levelData.levelID || !ClubBattleDataCenter.IsFighting())
            {
                checkBoxBtn.GetComponent<UIButton>().isEnabled = false;
                showOnDisable.isEnabled = true;
            }
            else
            {
                showOnDisable.isEnabled = false;
                checkBoxBtn.GetComponent<UIButton>().isEnabled = true;
            }
        }

        // The currently selected level always shows a ticked checkbox, even for jobs that may not
        // choose.
        if (ClubBattleDataCenter.selectLevel == levelData.levelID)
        {
            checkBoxBtn.gameObject.SetActive(true);
            checkBoxBtn.Set(true,true);
        }
        else
        {
            checkBoxBtn.Set(false, true);
        }

        // For example, with openLevel 3, levels 1 to 3 show the open marker and higher levels show
        // the lock text.
        bool isOpen = levelData.levelID <= ClubBattleDataCenter.openLevel;
        alreadyOpen.SetActive(isOpen);
        openLevel.gameObject.SetActive(!isOpen);
    }

    //更改选中状态
    void SetCheckBoxState()
    {
        // Only ticking acts. Unticking leaves ClubBattleDataCenter.selectLevel unchanged.
        if (checkBoxBtn.value && levelData != null)
        {
            if (ClubBattleDataCenter.openLevel < levelData.levelID)
            {
                UIPopTipsManager.PopText(string.Format(StormLocalization.Get(LEVEL_OPENLEVEL_LIMIT), levelData.openLevel), true);
            }
            else
            {
                ClubBattleDataCenter.selectLevel = levelData.levelID;
            }
        }
    }

    public override void OnClick()
    {
        if (levelData != null)
        {
            ClubBattleDataCenter.ShowOneLevelReward(levelData.levelID);
        }
    }


    public void OnClickCheckBoxOnDisable()
    {
        if (levelData != null)
        {
            // Checks the battle time before the level limit, so outside a battle only the time
            // message pops up.
            if (!ClubBattleDataCenter.IsFighting())
            {
                UIPopTipsManager.PopText(StormLocalization.Get(FIGHTTIME_LIMIT), true);
                return;
            }

            if (ClubBattleDataCenter.openLevel < levelData.levelID)
            {
                UIPopTipsManager.PopText(string.Format(StormLocalization.Get(LEVEL_OPENLEVEL_LIMIT), levelData.openLevel ), true);
            }
        }
    }
}
