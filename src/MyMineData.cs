/*
 * Shows the player's two mine slots, normal and gold, from a tab data message. It sorts up to two
 * entries into the slots by area, sets each slot's picture and status text, and remembers the mine
 * IDs that the slot buttons open in the detail panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class MyMineData : MonoBehaviour
{
    private const int HelperStatus = 0;

    private const int OwnererStatus = 1;



    public Transform NormalMine;

    public UILabel NormalLabel;

    public UIImageCtrl NormalImg;



    public Transform GoldMine;

    public UILabel GoldLabel;

    public UIImageCtrl GoldImg;

    private int firstMine;

    private int secondMine;

    private const int DefaultImgId = 9022009;


    void Awake()
    {
        // Labels stay blank until RefreshMineInfo fills them.
        NormalLabel.text = string.Empty;
        GoldLabel.text = string.Empty;
    }

    public void RefreshMineInfo(GC_Tab_Data_Msg msg)
    {
        int normalId = 0;
        int goldId = 0;
        string normalStatus = StormLocalization.Get("GrabMine_Empty");
        string goldStatus = StormLocalization.Get("GrabMine_Empty");
        List<MyMineInfo> infoList = msg.infoList;
        // A missing entry leaves ID 0; when the template lookup returns null, the slot stays empty
        // with the default picture.
        if (infoList.Count > 0)
        {
            normalId = infoList[0].mineId;
        }
        if (infoList.Count > 1)
        {
            goldId = infoList[1].mineId;
        }

        mineTemplateVO firstMineVO = StaticDataCenter.GetMineDataByID(normalId);
        mineTemplateVO secondMineVO = StaticDataCenter.GetMineDataByID(goldId);

        mineTemplateVO normalMine = null;
        mineTemplateVO goldMine = null;
        if (firstMineVO != null)
        {
            // The first entry goes to the normal slot when its area is 1, otherwise to gold; the
            // second goes to gold when its area is 2, otherwise to normal, so when both name the
            // same area the second overwrites the first.
            if (firstMineVO.areaid == 1)
            {
                normalMine = firstMineVO;
                normalStatus = GetStatusString(infoList[0].status);
            }
            else
            {
                goldMine = firstMineVO;
                goldStatus = GetStatusString(infoList[0].status);
            }
        }
        if (secondMineVO != null)
        {
            if (secondMineVO.areaid == 2)
            {
                goldMine = secondMineVO;
                goldStatus = GetStatusString(infoList[1].status);
            }
            else
            {
                normalMine = secondMineVO;
                normalStatus = GetStatusString(infoList[1].status);
            }
        }

        int normalpicId = normalMine == null ? DefaultImgId : normalMine.LittlePicID;
        int goldpicId = goldMine == null ? DefaultImgId : goldMine.LittlePicID;
        // 0 marks an empty slot; the click handlers check it and show a tip instead of opening the
        // panel.
        this.firstMine = normalMine == null ? 0 : normalMine.ID;
        this.secondMine = goldMine == null ? 0 : goldMine.ID;

        this.NormalImg.SetImage(normalpicId);
        this.NormalLabel.text = normalStatus;
        this.GoldImg.SetImage(goldpicId);
        this.GoldLabel.text = goldStatus;
    }
    private string GetStatusString(int status)
    {
        string result = StormLocalization.Get("GrabMine_Empty");
        // Status 1 reads as exploited, 0 as assisted, and any other value as empty.
        if (status == MyMineData.OwnererStatus)
        {
            result = StormLocalization.Get("GrabMine_Have_Exploited");
        }
        else if (status == MyMineData.HelperStatus)
        {
            result = StormLocalization.Get("GrabMine_Have_Assisted");
        }
        return result;
    }

    public void OnNormalBtnClick()
    {
        if (this.firstMine.Equals(0))
        {
            UIPopTipsManager.PopText(StormLocalization.Get("GrabMine_None_tips"), true);
            return;
        }
        UIPanelManagerLocal.instance.OpenPanel("City/GrabMineDetailPanel", this.firstMine);
    }

    public void OnGoldBtnClick()
    {
        if (this.secondMine.Equals(0))
        {
            UIPopTipsManager.PopText(StormLocalization.Get("GrabMine_None_tips"), true);
            return;
        }
        UIPanelManagerLocal.instance.OpenPanel("City/GrabMineDetailPanel", this.secondMine);
    }

}
