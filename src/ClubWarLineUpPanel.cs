/*
 * Club war version of the arena line-up screen for editing the player's club war formation.
 * Opening caps usable slots by the player level's pvpPlayer value, loads
 * ClubWarDataCenter.myFormation into both the saved and working slot arrays, and lists the
 * player's heroes by power. Closing, or pressing the close button, shows a confirmation dialog.
 * Saving only proceeds while that dialog has been shown, and it compacts occupied slots to the
 * front.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClubWarLineUpPanel : ArenaLineUpPanel
{
    public GameObject                     confirmDlg;

    public static ClubWarLineUpPanel      instance;

    /// <summary>
    /// 是否显示过保存提示对话框
    /// </summary>
    private bool hasShowConfirDlg;

    protected override void _OnOpen(params object[] obj)
    {
        // The static instance points at this panel while it is open and is cleared on close.
        instance = this;
        hasShowConfirDlg = false;
        confirmDlg.SetActive(false);

        PlayerExpTemplateVO playerExpTemplateVO = StaticDataCenter.GetPlayerExpTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.lv);

        if (playerExpTemplateVO != null)
        {
            // If the level has no template, maxHeroCount keeps its previous value.
            maxHeroCount = playerExpTemplateVO.pvpPlayer;
        }

        for (int i = 0; i < arenaUpHeroItemList.Count; i++)
        {
            // Slots are numbered from 1, and a slot is locked when its number exceeds
            // maxHeroCount; a cap of 3 locks slot 4 and higher.
            arenaUpHeroItemList[i].Init(i + 1, i + 1 > maxHeroCount, OnExhangeHeroPos);
        }

        for (int i = 0; i < orgUpHeroArray.Length; i++)
        {
            orgUpHeroArray[i] = tempUpHeroArray[i] = ArenaUpHeroPosData.empty;
        }

        List<ArenaEmbattleInfo> embattleInfoList = ClubWarDataCenter.myFormation;

        foreach (ArenaEmbattleInfo item in embattleInfoList)
        {
            // Slot 0 is never used; an entry with index 0, a negative index or one past the array
            // end is logged and skipped.
            if (item.index <= 0 || item.index >= orgUpHeroArray.Length)
            {
                Debug.LogError("Invalide positon: " + item.index);
                continue;
            }
            // Both arrays receive the same data, so the saved and working formations start out
            // equal.
            orgUpHeroArray[item.index] = tempUpHeroArray[item.index] = new ArenaUpHeroPosData(item.heroKey, item.heroId);
        }

        sortedHeroList.Clear();
        sortedHeroList.AddRange(HeroDataCenter.GetHeroData(0));

        sortedHeroList.Sort(HeroDataCenter.SortHeroByPower);

        RefreshUpHeroList();
        RefreshHeroList();
    }

    protected override void _OnClose()
    {
        instance = null;

        hasShowConfirDlg = true;
        confirmDlg.SetActive(true);
    }

    /// <summary>
    /// 关闭按钮点击事件
    /// </summary>
    public void OnCloseBtnClicked()
    {
        confirmDlg.SetActive(true);
        hasShowConfirDlg = true;
    }

    /// <summary>
    /// 确认对话框确定按钮点击事件
    /// </summary>
    public void OnConfirmDlgOkBtnClicked()
    {
        // Saving must come before the flag is cleared, because SaveFormation returns early while
        // hasShowConfirDlg is false.
        SaveFormation();

        confirmDlg.SetActive(false);
        hasShowConfirDlg = false;
    }

    /// <summary>
    /// 确认对话框取消按钮点击事件
    /// </summary>
    public void OnConfirmDlgCancelBtnClicked()
    {
        confirmDlg.SetActive(false);

        hasShowConfirDlg = false;

        // 关闭界面
        CloseClick();
    }

    /// <summary>
    /// 保存阵容
    /// </summary>
    public override void SaveFormation()
    {
        if (!hasShowConfirDlg)
        {
            return;
        }

        if (!beChanged)
        {
            return;
        }

        // A formation with no heroes is refused with a tip, and nothing is changed.
        if (upHeroCount <= 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_Arena_FormationCannotBeEmpty"));
            return;
        }

        int i = 1;

        List<ArenaEmbattleInfo> arenaEmbattleInfos = new List<ArenaEmbattleInfo>();

        for (int j = 1; j < tempUpHeroArray.Length; j++)
        {
            // Compaction clears every saved slot from 1 up and copies each occupied working slot
            // to the next index i. Since i never exceeds j, every write lands on a slot already
            // cleared. For example, working slots 1 empty, 2 = A, 3 empty and 4 = B become saved
            // slots 1 = A and 2 = B, with entries indexed 1 and 2.
            orgUpHeroArray[j] = ArenaUpHeroPosData.empty;

            if (tempUpHeroArray[j].heroKey > 0)
            {
                ArenaEmbattleInfo info = new ArenaEmbattleInfo();

                info.heroKey = tempUpHeroArray[j].heroKey;
                info.heroId = tempUpHeroArray[j].heroId;
                info.index = i;

                arenaEmbattleInfos.Add(info);

                orgUpHeroArray[i++] = tempUpHeroArray[j];
            }
        }

        hasDidSave = true;
        beChanged = false;

        // Overwrites the working array with the compacted result so both arrays match again.
        orgUpHeroArray.CopyTo(tempUpHeroArray, 0);

        RefreshUpHeroList();

        Debug.Log("SaveFormation to server");
    }
}
