/*
 * Level recommendation panel. On open it looks up the recommendation template for the player's
 * current level and shows a congratulation label, a recharge hint and up to four reward icons
 * centred in a row. When no template exists, it logs an error and closes the panel.
 * OperationActivityDataCenter.showLvRecommend controls the recharge button: only 1 enables it, and
 * 3 makes a click do nothing.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 等级推荐面板
/// </summary>
public class UIOperationLevelRecommendedPanel : UIPanelCtrlBase
{
    public UILabel         labelLevel;
       
	public UILabel         labelRechargeTip;
	
	public UIButton3       buttonRecharge;
    
	/// <summary>
	/// Slots are positioned and filled by index in Init; a four-reward row uses the first four.
	/// </summary>
	public UIIconCtrl[]    iconCtrls;
    /// <summary>
    /// 运营活动――等级推荐表数据
    /// </summary>
    private LevelRecommendTemplateVO levelRecTemp;
    
    
    #region 面板基类虚函数
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        Init(RoleDataCenter.roleInfoData.roleInfoBean.lv);
    }

    protected override void _OnClose()
    {
        base._OnClose();
    }

    protected override void _OnPause()
    {
        base._OnPause();
    }

    protected override void _OnResume()
    {
        base._OnResume();
    }
    #endregion
    /// <summary>
    /// 初始化面板数据和布局
    /// </summary>
    /// <param name="playerLevel">玩家当前等级数</param>
	public void Init(int playerLevel)
    {
        //每列间距是100，在最大列位置的坐标基础上居中计算
        Vector3 posOneLine = new Vector3(0f - 13f - 50f - 50f, 46f, 0f);
        // Worked x values: posOneLine -113, posTwoLineLeft -163, posTwoLine -63, posFourLine -213,
        // posThreeLine -13. Every layout below keeps its middle at -113; for example, two icons
        // sit at -163 and -63.
        Vector3 posTwoLineLeft = new Vector3(0f - 13f - 50f - 100f, 46f, 0f);
        Vector3 posTwoLine = new Vector3(0f - 13f - 50f, 46f, 0f);
        Vector3 posFourLine = new Vector3(0f - 13f - 100f - 50f - 50f, 46f, 0f);
        Vector3 posThreeLine = new Vector3(0f - 13f, 46f, 0f);

        // These extend the two-icon pair by one 100-unit step on each side, giving -263 and 37 for
        // the four-icon row.
        Vector3 posOneLineLast = new Vector3(posTwoLineLeft.x - 100, 46f, 0f);
        Vector3 posFourLineLast = new Vector3(posTwoLine.x + 100, 46f, 0f);

        levelRecTemp = LevelRecommendTemplateVODataCenter.GetTemplateVO(playerLevel);
        // A level with no template closes the panel and skips all labels and layout.
        if (levelRecTemp == null)
        {
            Debug.LogError(string.Format("玩家当前等级={0}，没有等级推荐数据。", playerLevel));
            CloseClick();
            return;
        }

        if (labelLevel != null)
        {
            string s = StormLocalization.Get("Id_Op_LvRec_Congra");
            labelLevel.text = string.Format(s, playerLevel);
        }
        if (labelRechargeTip != null)
        {
            string s = StormLocalization.Get("Id_Op_LvRec_Recharge_Tip");
            labelRechargeTip.text = string.Format(s, levelRecTemp.chargeID);
        }
        if (buttonRecharge != null)
        {
            // Only a showLvRecommend of 1 leaves the button usable; any other value disables it.
            if (OperationActivityDataCenter.showLvRecommend == 1)
            {
                buttonRecharge.BeNormal();
            }
            else
            {
                buttonRecharge.BeDisabled();
            }
        }

        List<LvRecomData> listRcmd = new List<LvRecomData>();
        // A zero item type marks an empty template slot. Nonzero slots are packed in order, so if
        // only slots 1 and 3 are set, slot 3's reward goes to the second icon.
        if (levelRecTemp.itemType != 0)
        {
            listRcmd.Add(new LvRecomData(levelRecTemp.itemID, levelRecTemp.itemType, levelRecTemp.itemNum));
        }
        if (levelRecTemp.itemType2 != 0)
        {
            listRcmd.Add(new LvRecomData(levelRecTemp.itemID2, levelRecTemp.itemType2, levelRecTemp.itemNum2));
        }
        if (levelRecTemp.itemType3 != 0)
        {
            listRcmd.Add(new LvRecomData(levelRecTemp.itemID3, levelRecTemp.itemType3, levelRecTemp.itemNum3));
        }
        if (levelRecTemp.itemType4 != 0)
        {
            listRcmd.Add(new LvRecomData(levelRecTemp.itemID4, levelRecTemp.itemType4, levelRecTemp.itemNum4));
        }

        int rcmdCount = listRcmd.Count;
        //调整坐标使item居中  
        switch (rcmdCount)
        {
            // Counts outside 1 to 4 can only be 0 here; that leaves positions untouched, and the
            // loop below hides every icon.
            case 1:
                iconCtrls[0].transform.localPosition = posOneLine;
                break;
            case 2:
                iconCtrls[0].transform.localPosition = posTwoLineLeft;
                iconCtrls[1].transform.localPosition = posTwoLine;
                break;
            case 3:
                iconCtrls[0].transform.localPosition = posFourLine;
                iconCtrls[1].transform.localPosition = posOneLine;
                iconCtrls[2].transform.localPosition = posThreeLine;
                break;
            case 4:
                iconCtrls[0].transform.localPosition = posOneLineLast;
                iconCtrls[1].transform.localPosition = posTwoLineLeft;
                iconCtrls[2].transform.localPosition = posTwoLine;
                iconCtrls[3].transform.localPosition = posFourLineLast;
                break;
        }
        
        // Icons at or past rcmdCount are hidden. A null slot logs an error and stops the loop, so
        // later icons keep their previous state.
        for (int i = 0; i < iconCtrls.Length; i++)
        {
            if (iconCtrls[i] != null)
            {
                iconCtrls[i].gameObject.SetActive(i < rcmdCount);
                if (i < rcmdCount)
                {
                    iconCtrls[i].SetInfo(listRcmd[i].itemId, listRcmd[i].itemType, listRcmd[i].itemCount);
                }
            }
            else
            {
                Debug.LogError("OperationLevelRecommendedPanel/awardCtrl's count is not enough to 4");
                break;
            }
        }
	}

    /// <summary>
    /// 点击充值按钮
    /// </summary>
    public void OnRechargeBtn()
    {
        // Nothing further happens when the recharge function check fails.
        if (!RoleDataCenter.IsFunctionOpenedAndShowTips(EmFunctionID.Recharge)) return;

        //进入充值
        if (OperationActivityDataCenter.showLvRecommend == 3)
        {
            // With showLvRecommend at 3, the click ends here without opening the recharge panel.
            return;
        }
        else
        {
            UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel");
        }
    }

    /// <summary>
    /// One packed reward slot from the template, later passed as id, type and count to
    /// UIIconCtrl.SetInfo.
    /// </summary>
    private class LvRecomData
    {
        public int itemId;
        public int itemType;
        public int itemCount;
        public LvRecomData(int itemid, int itemtype, int itemcount)
        {
            itemId = itemid;
            itemType = itemtype;
            itemCount = itemcount;
        }
    }
}
