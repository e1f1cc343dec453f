/*
 * Renders one mine card in two modes. A static template shows an empty mine with every occupant
 * widget hidden. Server data shows the occupant's name, level, VIP, output, fatigue, help bonus
 * and extra bonus. Clicking the card opens the detail panel for the last mine ID set by either
 * mode.
 */
using System.Collections.Generic;
using UnityEngine;

public class SingleMineInfo : MonoBehaviour
{

    public UIImageCtrl imgCtrl;
    /// <summary>
    /// 我自己的头像标记
    /// </summary>
    public GameObject selfMark;
    /// <summary>
    /// 英雄名字
    /// </summary>
    public UILabel nameLabel;
    /// <summary>
    /// 等级
    /// </summary>
    public UILabel lvLabel;
    /// <summary>
    /// 衰弱
    /// </summary>
    public GameObject weakenIcon;
    /// <summary>
    /// 衰弱标签
    /// </summary>
    public UILabel weakenLabel;
    /// <summary>
    /// buff增益
    /// </summary>
    public GameObject buffIcon;
    /// <summary>
    /// buff增益标签
    /// </summary>
    public UILabel buffLabel;
    /// <summary>
    /// buff加成
    /// </summary>
    public GameObject AddbuffIcon;
    /// <summary>
    /// buff加成标签
    /// </summary>
    public UILabel AddbuffLabel;
    /// <summary>
    /// 标记面板是否为有人开采
    /// </summary>
    public GameObject emptySign;
    /// <summary>
    /// 头像及等级的背景图片
    /// </summary>
    public GameObject bgUsp;
    /// <summary>
    /// vip等级的标签
    /// </summary>
    public UILabel vipLabel;
    /// <summary>
    /// 协助次数标记
    /// </summary>
    public UISprite help01;
    public UISprite help02;
    public UISprite help03;

    /// <summary>
    /// 现在每小时的收入
    /// </summary>
    public GameObject outputObj;
    /// <summary>
    /// 收入标签
    /// </summary>
    public UILabel outputLabel;

    /// <summary>
    /// 气泡效果图标
    /// </summary>
    public GameObject nbMineEffect;

    /// <summary>
    /// 图片ID
    /// </summary>
    private int pictureID;

    private int curMineID;

    private MineData currentMineData;

    /// <summary>
    /// 通过客户端数据渲染
    /// </summary>
    /// <param name="item"></param>
    public void SetMineInfoByLocaldata(mineTemplateVO item, List<mineTemplateVO> lmList)
    {
        gameObject.SetActive(true);
        selfMark.SetActive(false);
        this.curMineID = item.ID;
        // pictureID is assigned only on this path and is passed along on click.
        pictureID = item.pictureId;
        imgCtrl.SetImage(item.pictureId);
        vipLabel.gameObject.SetActive(false);
        bgUsp.SetActive(false);
        emptySign.SetActive(true);
        nameLabel.text = string.Empty;
        lvLabel.text = string.Empty;
        weakenLabel.text = string.Empty;
        buffLabel.text = string.Empty;
        AddbuffLabel.text = string.Empty;
        weakenIcon.gameObject.SetActive(false);
        buffIcon.gameObject.SetActive(false);
        AddbuffIcon.gameObject.SetActive(false);
        help01.gameObject.SetActive(false);
        help02.gameObject.SetActive(false);
        help03.gameObject.SetActive(false);
        outputObj.SetActive(false);

        // The bubble effect shows only for grade 4 mines.
        nbMineEffect.SetActive(item.grade == 4);
    }


    public void SetMineInfoByServerdata(MineData item, int addition)
    {
        gameObject.SetActive(true);
        // currentMineData is set only on this path; the template path leaves the previous value.
        currentMineData = item;
        outputObj.SetActive(true);
        outputLabel.text = currentMineData.outPut.ToString();
        // Hold time is turned into whole hours, rounded up and never below 1, to pick the produce
        // template; e.g. 5400 s gives 1.5, then 2, and 0 s gives 1.
        float hourTime = item.time / 3600f;
        hourTime = hourTime > 0 ? hourTime : 1;
        produceTemplateVO npData = StaticDataCenter.GetProduceDataByID(Mathf.CeilToInt(hourTime));
        this.curMineID = item.mineId;
        // The self mark shows only when the occupant's uid equals the current role key.
        selfMark.SetActive(item.uid == RoleDataCenter.roleInfoData.roleInfoBean.roleKey);
        vipLabel.gameObject.SetActive(true);
        vipLabel.text = string.Format("V{0}", item.viplvl);
        bgUsp.SetActive(true);
        emptySign.SetActive(false);
        nameLabel.text = SystemDataCenter.CombineClubAndName(item.name, item.clubFlag);
        lvLabel.text = string.Format("Lv.{0}", item.level);
        weakenIcon.gameObject.SetActive(true);
        buffIcon.gameObject.SetActive(true);
        AddbuffIcon.gameObject.SetActive(true);
        // Integer division by 100 truncates before the value is shown as a percent; e.g. 2550
        // shows 25%.
        int fatigue = npData.fatigue / 100;
        weakenLabel.text = string.Format("{0}%", fatigue);
        // Each help adds 10 percent, so 2 helps show 20%; addition is likewise divided by 100, so
        // 1500 shows 15%.
        buffLabel.text = string.Format("{0}%", item.helped * 10);
        AddbuffLabel.text = string.Format("{0}%", addition / 100);
        help01.gameObject.SetActive(true);
        help01.spriteName = GetShowHelpNumSpritName(1, item.helped);
        help02.gameObject.SetActive(true);
        help02.spriteName = GetShowHelpNumSpritName(2, item.helped);
        help03.gameObject.SetActive(true);
        help03.spriteName = GetShowHelpNumSpritName(3, item.helped);
    }

    /// <summary>
    /// Marker n is lit when n is at most the help count; e.g. 2 helps light markers 1 and 2 and
    /// leave 3 dark.
    /// </summary>
    private string GetShowHelpNumSpritName(int countNum, int helpNum)
    {
        return countNum <= helpNum ? "grabmine_assist_light" : "grabmine_assist_dark";
    }

    public void OnMineBtnClick()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/GrabMineDetailPanel", this.curMineID, this.pictureID);
    }

}
