/*
 * Shows a skill detail popup in one of three modes chosen by obj[0]: 1 from a hero's
 * HeroAttributeBean plus skill id and index, 2 from a prepared HeroSkillInfo, 3 an empty-slot
 * placeholder. Each open restores the background height and bottom anchor captured in Awake, fills
 * the content, then stretches the background when the description is taller than three lines.
 * RefreshStepQuality shows the star requirement only for skills not yet open.
 */
using UnityEngine;

public class UIHeroSkillBookPanel : UIPanelCtrlBase {

    public UIHeroSkillShowItem showSkillObj;
    public HeroStepsQualityCtrl stepQualityCtrl;
    public UIScrollView desScrollView;
    public Transform skillDown;
    public UISprite bg;

    HeroAttributeBean heroServerData;
    int skillId;
    int skillIndex;
    HeroSkillInfo skillInfo;

    Vector3 initNamePos;
    int initBgHeight;
    /// <summary>
    /// Height of three description lines: three font heights plus the two gaps between them;
    /// fontSize 20 with spacingY 4 gives 24 * 3 - 4 = 68.
    /// </summary>
    int overHeightToStretch;//描述行数超过，要拉长背景图的
    Vector3 initSkillDownPos;
    /// <summary>
    /// Upper limit on how far AutoStretchBackGround may grow the background.
    /// </summary>
    int maxAddHeight = 100;
    private void Awake()
    {
        initNamePos = showSkillObj.skillNameText.transform.localPosition;
        initBgHeight = bg.height;
        overHeightToStretch = (showSkillObj.skillDesText.fontSize + showSkillObj.skillDesText.spacingY) * 3 - showSkillObj.skillDesText.spacingY;
        initSkillDownPos = skillDown.localPosition;
    }
    protected override void _OnOpen(params object[] obj)
    {
        // Resets first because AutoStretchBackGround adds to bg.height; without it the background
        // would grow on every open.
        InitUI();
        if (obj != null && obj.Length>0)
        {
            if ((int)obj[0] == 1)//聚将堂
            {
                showSkillObj.contenBg.spriteName = "ty_jinengkuang_img";
                showSkillObj.skillLvText.gameObject.SetActive(true);
                // Mode 1 expects obj as [1, HeroAttributeBean, int skillId, int skillIndex]; the
                // int casts throw if other types are passed.
                heroServerData = obj[1] as HeroAttributeBean;
                skillId = (int)obj[2];
                skillIndex = (int)obj[3];
                InitUIByHeroData();
            }
            else if ((int)obj[0] == 2)//关卡元素
            {
                showSkillObj.contenBg.spriteName = "ty_jinengkuang_img";
                showSkillObj.skillLvText.gameObject.SetActive(true);
                skillInfo = obj[1] as HeroSkillInfo;
                InitUIBySkillInfo();
            }
            else if ((int)obj[0] == 3)//格子里面的空技能
            {
                showSkillObj.contenBg.spriteName = "ty_jinengkong_img";
                showSkillObj.skillLvText.gameObject.SetActive(false);
                showSkillObj.skillNameText.text = StormLocalization.Get("ChallengeSikllUnlock01");
                showSkillObj.skillDesText.text = StormLocalization.Get("ChallengeSikllUnlock02");
                showSkillObj.skillOpenConditionsText.gameObject.SetActive(false);
                stepQualityCtrl.gameObject.SetActive(false);
                showSkillObj.lockObg.SetActive(false);
                // isOpen true takes the else branch, hiding the star row and moving the name to y
                // 0.
                RefreshStepQuality(0, 0,true);
            }
            // Scrolls the description back to the top whenever any arguments were passed.
            desScrollView.verticalScrollBar.value = 0;
        }
        AutoStretchBackGround();
    }

    /// <summary>
    /// 从聚将
    /// </summary>
    private void InitUIByHeroData()
    {
        if (showSkillObj!=null)
        {
            showSkillObj.SetData(heroServerData,skillId,skillIndex);
            // Whether the skill is open is worked out from the hero's id, step level and skill
            // index.
            RefreshStepQuality((int)heroServerData.heroId, skillIndex, HeroDataCenter.GetHeroSkillIsOpen((int)heroServerData.heroId, (int)heroServerData.stepLv, skillIndex));
        }
    }

    /// <summary>
    /// 关卡中使用的技能面板
    /// </summary>
    private void InitUIBySkillInfo()
    {
        if (showSkillObj!=null)
        {
            showSkillObj.SetData(skillInfo);
            RefreshStepQuality(skillInfo.heroId, skillInfo.skillIndex, skillInfo.isOpen);
        }
    }

    /// <summary>
    /// 显示升阶信息
    /// </summary>
    private void RefreshStepQuality(int heroId, int skillIndex,bool isOpen)
    {
        // Unopened skills show the stars at which this skill index unlocks, from GetSkillOpenGrade
        // on the hero template; the name keeps its Awake position above them.
        if (stepQualityCtrl!=null && !isOpen)
        {
            showSkillObj.skillNameText.transform.localPosition =  initNamePos;
            stepQualityCtrl.gameObject.SetActive(true);
            stepQualityCtrl.SetStar(heroId, HeroDataCenter.GetSkillOpenGrade(HeroTemplateVODataCenter.GetTemplateVO(heroId), skillIndex));
        }
        else
        {
            // With the star row hidden, the name is moved to local y 0 while keeping its x and z.
            showSkillObj.skillNameText.transform.localPosition = initNamePos - new Vector3(0, initNamePos.y, 0);
            stepQualityCtrl.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// _OnOpen时候再修改 因为有设备文本换行高度不正确的情况
    /// </summary>
    void InitUI()
    {
        bg.height = initBgHeight;
        skillDown.localPosition = initSkillDownPos;
    }

    /// <summary>
    /// 技能描述超过4行，背景高度变长 不然文本就不在背景图中了
    /// </summary>
    void AutoStretchBackGround()
    {
        // Example with a threshold of 68: text 120 high adds 52, text 200 high is capped at 100.
        // skillDown moves by half the added height on y, rounded down by integer division (52
        // gives 26).
        if (showSkillObj.skillDesText.height > overHeightToStretch)
        {
            int addHeight = showSkillObj.skillDesText.height - overHeightToStretch;
            addHeight = addHeight > maxAddHeight ? maxAddHeight : addHeight;
            bg.height += addHeight;
            skillDown.localPosition = initSkillDownPos + new Vector3(0, addHeight/2, 0);
        }
    }

}
