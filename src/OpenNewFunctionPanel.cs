/*
 * Shows a newly unlocked function's name, description and icon, then plays an unlock effect on
 * click and reports back to BeginnersGuideLogic. Opening fills the panel from the current
 * new-function tip and enables the button and building. When a main-city button exists, OnClick
 * moves a point effect from the world origin to it and flashes it; otherwise it plays a building
 * glint. Update runs these effects as a small state machine and calls OnNewFunctionTipFinished
 * when they end.
 */
using UnityEngine;

public class OpenNewFunctionPanel : UIPanelCtrlBase
{
    /// <summary>
    /// Set while the panel is open and cleared when it closes.
    /// </summary>
    public static OpenNewFunctionPanel instance;

    #region 属性参数
    public GameObject bg;
    public GameObject ctrlRoot;

    public UIImageCtrl          iconCtrl;       //图标
    public UILabel              funcName;       //功能名
    public UILabel              funcDesc;       //功能描述

    public Transform movingPointEffect;
    public Transform newFunctionBtnEffect;
    public IrregularObjectBorderGlint buildingGlintEffect;

    #endregion

    EmMyEffectStatus        myStatus;
    int                     functionID;
    float                   timer;
    public float            pointMoveTime       = 2f;
    public float            btnEffectTime       = 1f;
    Vector3                 targetPosition;

    bool                    delayClose = false;
    int                     delayCloseFrameCounter  = 0;

    public float            buildingUnlockEffectTime    = 1f;

    #region 初始化相关
    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        ShowNewFunctionTip();
    }

    protected override void _OnClose()
    {
        instance = null;
    }
    #endregion

    #region 待机、显示相关
    void Update()
    {
        if (delayClose)
        {
            // The counter starts at 0 in CloseDeferly and rises once per Update, so CloseClick
            // runs on the third Update.
            delayCloseFrameCounter++;
            if (delayCloseFrameCounter >= 3)    //可能会对点击区域产生影响，需要延迟关闭
            {
                CloseClick();
                delayClose = false;
            }
        }

        switch (myStatus)
        {
            case EmMyEffectStatus.None:
                break;
            case EmMyEffectStatus.MovePoint:
                timer -= Time.deltaTime;
                // timer counts down from pointMoveTime, so the lerp fraction runs from 0 to 1; for
                // example, pointMoveTime 2 with 0.5 s left gives 0.75 of the way.
                movingPointEffect.position = Vector3.Lerp(Vector3.zero, targetPosition, 1f - (timer / pointMoveTime));
                if (timer <= 0f)
                {
                    movingPointEffect.gameObject.SetActive(false);
                    newFunctionBtnEffect.position = targetPosition;
                    newFunctionBtnEffect.gameObject.SetActive(true);
                    myStatus = EmMyEffectStatus.BtnEffect;
                    timer = 0f;
                }
                break;
            case EmMyEffectStatus.BtnEffect:
                timer += Time.deltaTime;
                if (timer >= btnEffectTime)
                {
                    newFunctionBtnEffect.gameObject.SetActive(false);
                    myStatus = EmMyEffectStatus.None;
                    BeginnersGuideLogic.OnNewFunctionTipFinished();
                }
                break;
            case EmMyEffectStatus.BuildingUnlockEffect:
                timer += Time.deltaTime;
                if (timer >= buildingUnlockEffectTime)
                {
                    myStatus = EmMyEffectStatus.None;
                    BeginnersGuideLogic.OnNewFunctionTipFinished();
                }
                break;
        }
    }

    void ShowNewFunctionTip()
    {
		RedpointCGMessage.CG_Red_Point(true);
        bg.SetActive(true);
        ctrlRoot.SetActive(true);
        NewFunctionTemplateVO tmpl = BeginnersGuideLogic.GetCurNewFunctionTip();
        if (tmpl == null)
        {
            Debug.LogError("has no new function tip to show");
            return;
        }

        funcName.text = StormLocalization.Get(tmpl.functionNameLang);
        funcDesc.text = StormLocalization.Get(tmpl.desID);
        iconCtrl.SetImage(tmpl.picture);

        functionID = tmpl.ID;
        MainCityUIPanel.instance.EnableFunctionBtn(functionID, true, true);
        SceneUIPanel.instance.UnlockBuilding(functionID);
    }
    #endregion

    #region 关闭相关
    public void CloseDeferly()
    {
        delayClose = true;
        delayCloseFrameCounter = 0;
    }
    #endregion

    public void OnClick()
    {
        bg.SetActive(false);
        ctrlRoot.SetActive(false);

        // A click while an effect is running only hides the panel again.
        if (myStatus != EmMyEffectStatus.None)
        {
            return;
        }

        FunctionBtnCtrl btnCtrl = MainCityUIPanel.instance.GetFunctionBtn(functionID);

        if (btnCtrl == null)
        {
            // When the glint plays, the full buildingUnlockEffectTime wait is kept; otherwise
            // timer starts at the limit, so Update finishes on its next frame.
            if (buildingGlintEffect.Play(functionID))
            {
                timer = 0;
            }
            else
            {
                timer = buildingUnlockEffectTime;
            }
            myStatus = EmMyEffectStatus.BuildingUnlockEffect;                
        }
        else
        {
            timer = pointMoveTime;
            myStatus = EmMyEffectStatus.MovePoint;
            // Starts at the world origin, which matches the start point of the Lerp in Update.
            movingPointEffect.transform.position = Vector3.zero;
            movingPointEffect.gameObject.SetActive(true);
            targetPosition = btnCtrl.transform.position;
        }
    }

    enum EmMyEffectStatus
    {
        None = 0,
        MovePoint = 1,
        BtnEffect = 2,
        BuildingUnlockEffect = 3,
    }
}
