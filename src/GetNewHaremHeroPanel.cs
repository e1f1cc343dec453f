/*
 * Shows a newly unlocked harem hero: its icon, name and summed skill bonuses. On click the content
 * hides and a two-stage effect plays from `Update`, driven by `myStatus` and `timer`. First a
 * point moves from the world origin to building 95 over `pointMoveTime`. Then a button effect
 * shows there for `btnEffectTime`, after which the panel closes itself. `_OnOpen` expects the hero
 * id as an int in `obj[0]`.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 解锁新功能提示panel
/// </summary>
public class GetNewHaremHeroPanel : UIPanelCtrlBase {

    private enum EmMyEffectStatus
    {
        None,
        MovePoint,
        BtnEffect,
    }

    public float pointMoveTime = 2f;
    public float btnEffectTime = 1f;

    public GameObject bg;
    public GameObject ctrlRoot;

    public UIImageCtrl iconCtrl;
    public UILabel funcName;
    public UILabel funcDesc;

    public Transform movingPointEffect;
    public Transform newFunctionBtnEffect;

    EmMyEffectStatus myStatus = EmMyEffectStatus.None;
    float timer = 0;
    Vector3 targetPosition;

    protected override void _OnOpen(params object[] obj) {
        ShowNewFunctionTip((int)obj[0]);
    }

    protected override void _OnClose() {
    }

    private void Update() {
        switch (myStatus) {
            case EmMyEffectStatus.None:
                break;
            case EmMyEffectStatus.MovePoint:
                timer -= Time.deltaTime;
                // The lerp factor rises from 0 to 1 as `timer` counts down, e.g. `pointMoveTime` 2
                // with `timer` 0.5 gives 0.75.
                movingPointEffect.position = Vector3.Lerp(Vector3.zero, targetPosition, 1f-timer/pointMoveTime);
                if (timer <= 0) {
                    movingPointEffect.gameObject.SetActive(false);
                    newFunctionBtnEffect.position = targetPosition;
                    newFunctionBtnEffect.gameObject.SetActive(true);
                    myStatus = EmMyEffectStatus.BtnEffect;
                    timer = 0;
                }
                break;
            case EmMyEffectStatus.BtnEffect:
                timer += Time.deltaTime;
                if (timer >= btnEffectTime) {
                    newFunctionBtnEffect.gameObject.SetActive(false);
                    myStatus = EmMyEffectStatus.None;
                    // Closes the panel once the button effect has run its time.
                    CloseClick();
                }
                break;
        }
    }

    void ShowNewFunctionTip(int heroID) {
        bg.SetActive(true);
        ctrlRoot.SetActive(true);

        //1. 卡牌图标
        HeroTemplateVO heroVO = HeroTemplateVODataCenter.GetTemplateVO(heroID, true);
        iconCtrl.SetImage(heroVO.piture);

        //2. 卡牌名
        funcName.text = StormLocalization.Get(heroVO.nameType);

        // The name colour is always the white quality colour.
        funcName.color = MUtils.GetQualityColor((int)ItemQualityType.WHITE);

        //3. 卡牌技能描述
        HaremTemplateVO haremVO = HaremTemplateVODataCenter.GetTemplateVO(heroID, true);

        List<int> typeList = new List<int>(5);
        List<int> valueList = new List<int>(5);

        // Merges the five skill slots into parallel type and value lists.
        BuildSkillType(typeList, valueList, haremVO.skillType1, haremVO.skillParameter1);
        BuildSkillType(typeList, valueList, haremVO.skillType2, haremVO.skillParameter2);
        BuildSkillType(typeList, valueList, haremVO.skillType3, haremVO.skillParameter3);
        BuildSkillType(typeList, valueList, haremVO.skillType4, haremVO.skillParameter4);
        BuildSkillType(typeList, valueList, haremVO.skillType5, haremVO.skillParameter5);
        string curString = string.Empty;
        for (int i = 0; i < typeList.Count; i++) {
            // Type codes above 100 mark percentage bonuses; removing 100 gives the HaremSkillType.
            curString += "  " + HaremDataCenter.GetAttributeName((HaremDataCenter.HaremSkillType)(typeList[i] > 100 ? typeList[i] - 100 : typeList[i])) + " +" + (typeList[i] > 100 ? MUtils.GetPercentString(valueList[i]) : valueList[i].ToString());
        }
        // Each entry reads "  Name +value", e.g. "  Attack +50".
        funcDesc.text = (curString);
    }

    /// <summary>
    /// Type 0 is skipped. A repeated type adds its value to the first entry, e.g. (3,5) then (3,2)
    /// gives one entry of type 3 with value 7. Types keep the order of their first appearance.
    /// </summary>
    void BuildSkillType(List<int> list, List<int> valueList, int skillType, int skillValue) {
        if (skillType == 0) {
            return;
        }
        for (int i = 0; i < list.Count; i++) {
            if (list[i] == skillType) {
                valueList[i] += skillValue;
                return;
            }
        }
        list.Add(skillType);
        valueList.Add(skillValue);
    }

    public void OnClick() {
        ctrlRoot.SetActive(false);
        bg.SetActive(false);
        // The content hides on every click, but the effect starts only from `None`, so clicks
        // during the effect are ignored.
        if (myStatus != EmMyEffectStatus.None) {
            return;
        }
        SceneUIConnector connector = SceneUIPanel.instance.GetBuilding(95);
        timer = pointMoveTime;
        myStatus = EmMyEffectStatus.MovePoint;
        // The point starts at the world origin; its target is building 95's connector position.
        movingPointEffect.transform.position = Vector3.zero;
        movingPointEffect.gameObject.SetActive(true);
        targetPosition = connector.transform.position;
    }
}
