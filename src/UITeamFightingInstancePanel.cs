/*
 * Lets the player pick a level of one team-fight type and shows its details. _OnOpen reads the
 * type from its first argument. SetInterfaceData fills the grid, preselects the newest open level
 * and shows it through OnItemClick. OnItemClick moves the selection and calls SetWaveInfo, which
 * shows the title, the picture, a dark overlay for locked levels and the merged spoils rewards.
 * The form-team and match buttons refuse a level above chooseNewLevel. Otherwise they close this
 * panel and open the next one with the level's id.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITeamFightingInstancePanel : UIPanelCtrlBase
{
    public UILabel lblInstanceTitle;
    public UILabel lblReceiveAwardNum;
    public UILabel lblWaveDes;
    public UITextureCtrl textCtrl;
    public UISuperGrid instanceGrid;
    public GameObject instancePrefab;
    public GameObject textureShadow;        // 当前怪物图片为暗

    public AwardGridCtrl awardGrid;
    public UIScrollView awardScrollView;

    // 选择的副本
    private UITeamFightingInstanceItemCtrl selectItem = null;
    private int selectedItemIndex = -1;

    // 当前可以挑战最大的
    private int chooseNewLevel = 0;

	protected override void _OnOpen(params object[] objs)
    {
        // Cleared before the grid is built, so the first OnItemClick has no previous selection to
        // undo.
        selectItem = null;
        selectedItemIndex = -1;

        int curTeamType = 0;
        // The first argument must be a boxed int; UITeamFightingMainItemCtrl passes teamType here.
        // objs itself is not null-checked.
        if (objs.Length > 0)
        {
            curTeamType = (int)objs[0];
        }

        SetInterfaceData(curTeamType);
    }

    protected override void _OnClose()
    {
        base._OnClose();
    }

    protected override void _OnResume()
    {

	}

    protected override void _OnPause()
    {

    }

    private void SetInterfaceData(int teamType)
    {
        // Type 0, the value used when no argument is given, leaves the panel as it was.
        if (teamType == 0) return;

        // Shows draws made against the bonusNum cap, for example "2/5".
        lblReceiveAwardNum.text = string.Format("{0}/{1}", TeamFightingDataCenter.CurDrawCount, StaticDataCenter.GetConstVO().bonusNum);
        List<TeamFightingTemplateVO> bigInstanceList = TeamFightingDataCenter.GetTeamCurLevelList(teamType);

        chooseNewLevel = TeamFightingDataCenter.GetOpenNewLevelByType(teamType);

        // Only the copy used for selection is clamped. For example, chooseNewLevel 5 with 4 levels
        // selects index 3, while the lock checks still use 5.
        int chooseLevel = chooseNewLevel;
        if (chooseLevel >= bigInstanceList.Count) chooseLevel = bigInstanceList.Count - 1;   // 队伍互殴章节大于NPC个数
        instanceGrid.SetInfoList(bigInstanceList, instancePrefab, false, true);
        instanceGrid.SelectItem(chooseLevel, false);
        // The handler is given by name, so renaming OnItemClick breaks grid clicks.
        instanceGrid.SetCallBackFunction(this.gameObject, "OnItemClick", true);

        // OnItemClick is called directly so that selectItem is set, which SetWaveInfo reads for
        // the lock overlay.
        GameObject obj = instanceGrid.GetItemObjectByDataIndex(chooseLevel);
        if (obj != null)
        {
            OnItemClick(obj.GetComponent<UITeamFightingInstanceItemCtrl>());
        }
        else
        {
            Debug.LogError("wave list item is null");
        }

        if (bigInstanceList.Count > 0)
        {
            // This shows the info of the clamped selection that OnItemClick filled in just above.
            SetWaveInfo(bigInstanceList[chooseLevel]);
        }
    }

    /// <summary>
    /// 设置章节信息
    /// </summary>
    private void SetWaveInfo(TeamFightingTemplateVO teamVO)
    {
        // The title is cleared first, so a null template leaves it empty, while the description,
        // picture and rewards keep their previous values.
        lblInstanceTitle.text = string.Empty;
        if (teamVO != null)
        {
            lblWaveDes.text = StormLocalization.Get(teamVO.battleMode);
            lblInstanceTitle.text = StormLocalization.Get(teamVO.teamNameId1);
            textCtrl.SetTexture(teamVO.battlePic);

            // selectItem must be set before this method runs. The overlay darkens the picture when
            // the selected index is above chooseNewLevel.
            BattleNormalSetVO normalBattle = StaticDataCenter.GetBattleNormalTemplate(teamVO.battleId);

            // 当前选中的是否大于可挑战的最大值，如果大于则为灰色
            textureShadow.SetActive(selectItem.nDataIndex > chooseNewLevel);

            if (normalBattle != null)
            {
                List<RewardData> rewardList = new List<RewardData>();
                List<BattleSpoilsTemplateVO> spoilList = new List<BattleSpoilsTemplateVO>();
                // 奖励
                string[] spilArray = normalBattle.spoils.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                // spoils is a comma-separated id list. Empty entries are dropped, a non-numeric
                // one makes int.Parse throw, and ids with no template are skipped.
                foreach (string spol in spilArray)
                {
                    int spoilID = int.Parse(spol);
                    BattleSpoilsTemplateVO spoilsTemplateVO = StaticDataCenter.GetBattleSpoilsTemplate(spoilID);
                    if (spoilsTemplateVO != null)
                    {
                        spoilList.Add(spoilsTemplateVO);
                    }
                }

                foreach (BattleSpoilsTemplateVO spoil in spoilList)
                {
                    // Each spoil template has ten item slots, and a type above 0 marks a used
                    // slot. BuildRewardList merges equal items across all slots and spoils.
                    if (spoil.item1Type > 0)
                    {
                        BuildRewardList(rewardList, spoil.item1Type, spoil.item1ID, spoil.item1Count);
                    }
                    if (spoil.item2Type > 0)
                    {
                        BuildRewardList(rewardList, spoil.item2Type, spoil.item2ID, spoil.item2Count);
                    }
                    if (spoil.item3Type > 0)
                    {
                        BuildRewardList(rewardList, spoil.item3Type, spoil.item3ID, spoil.item3Count);
                    }
                    if (spoil.item4Type > 0)
                    {
                        BuildRewardList(rewardList, spoil.item4Type, spoil.item4ID, spoil.item4Count);
                    }
                    if (spoil.item5Type > 0)
                    {
                        BuildRewardList(rewardList, spoil.item5Type, spoil.item5ID, spoil.item5Count);
                    }
                    if (spoil.item6Type > 0)
                    {
                        BuildRewardList(rewardList, spoil.item6Type, spoil.item6ID, spoil.item6Count);
                    }
                    if (spoil.item7Type > 0)
                    {
                        BuildRewardList(rewardList, spoil.item7Type, spoil.item7ID, spoil.item7Count);
                    }
                    if (spoil.item8Type > 0)
                    {
                        BuildRewardList(rewardList, spoil.item8Type, spoil.item8ID, spoil.item8Count);
                    }
                    if (spoil.item9Type > 0)
                    {
                        BuildRewardList(rewardList, spoil.item9Type, spoil.item9ID, spoil.item9Count);
                    }
                    if (spoil.item10Type > 0)
                    {
                        BuildRewardList(rewardList, spoil.item10Type, spoil.item10ID, spoil.item10Count);
                    }
                }

                // Without a battle template this block is skipped, and the grid keeps the previous
                // level's rewards. Resetting the scroll view brings the new list back to its
                // start.
                awardGrid.ShowAwards(rewardList, false, false);
                awardScrollView.ResetPosition();
            }
        }
    }

    private void BuildRewardList(List<RewardData> rewardList, int itemType, int itemID, int itemCount)
    {
        RewardData rewardData = null;
        bool isContain = false;
        // Items match on kind and id. For example, two slots giving kind 1, id 100, with counts 5
        // and 3 end up as one entry with count 8.
        for (int i = 0; i < rewardList.Count; i++)
        {
            rewardData = rewardList[i];
            if (rewardData.rewardKind == itemType && rewardData.rewardId == itemID)
            {
                isContain = true;
                break;
            }
        }

        if (isContain)
        {
            // rewardData still holds the matching entry from the loop, which is updated in place.
            rewardData.rewardCount += itemCount;
        }
        else
        {
            rewardData = new RewardData();
            rewardData.rewardId = itemID;
            rewardData.rewardKind = itemType;
            rewardData.rewardCount = itemCount;
            rewardList.Add(rewardData);
        }
    }

    private void OnItemClick(UITeamFightingInstanceItemCtrl item)
    {
        if (selectItem != null)
        {
            // The previous ctrl may now show another data index. In that case only the grid's
            // stored flag for the old index is cleared, and that ctrl's current display is left
            // alone.
            if (selectItem.nDataIndex == selectedItemIndex)
            {
                selectItem.SetSelectedState(false);
            }
            else
            {
                instanceGrid.itemInfoList[selectedItemIndex].bSelectedState = false;
            }
        }

        // Both the index and the ctrl are kept, so the next click can tell whether the ctrl was
        // rebound.
        selectedItemIndex = item.nDataIndex;
        selectItem = item;
        item.SetSelectedState(true);

        SetWaveInfo(item.teamVO);
    }

    public void OnFormTeamBtnClick()
    {
        if (selectItem != null)
        {
            // Both buttons compare against the unclamped chooseNewLevel, so any level above it
            // shows the not-open tip.
            if (selectItem.nDataIndex > chooseNewLevel)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("TeamFightingTeamPanel_JoinButMyNotOpen"), true, "ffffff");
            }
            else
            {
                if (selectItem.teamVO != null)
                {
                    // isCreateRoom is set to true before opening and is passed along with the
                    // template id.
                    CloseClick();
                    TeamFightingDataCenter.isCreateRoom = true;
                    // 创建队伍
                    UIPanelManagerLocal.instance.OpenPanel("City/TeamFightingTeamPanel", selectItem.teamVO.id, TeamFightingDataCenter.isCreateRoom);
                }
            }
        }
    }

    public void OnMatchBtnClick()
    {
        if (selectItem != null)
        {
            if (selectItem.nDataIndex > chooseNewLevel)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("TeamFightingTeamPanel_JoinButMyNotOpen"), true, "ffffff");
            }
            else
            {
                if (selectItem.teamVO != null)
                {
                    CloseClick();
                    UIPanelManagerLocal.instance.OpenPanel("City/TeamFightingTimePanel", selectItem.teamVO.id);
                }
            }
        }
    }
}
