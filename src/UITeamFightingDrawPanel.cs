/*
 * Runs the team-fight draw screen. _OnOpen resets the buttons and binds each card to the matching
 * drawList entry, passing -1 for cards past its end. The draw button covers all cards and plays
 * the Animation. Update then waits for the clip's length, and AnimOver reveals every card and
 * swaps the draw button for the return button.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITeamFightingDrawPanel : UIPanelCtrlBase
{
    public AwardTurnAnimCtrl turnAnimCtrl;
    public UIParticleEffect backEffect;

    public Animation drawAnimation;

    public GameObject drawBtn;
    public GameObject returnBtn;

    public List<UITeamFightingDrawItemCtrl> teamDrawItemList;

    private bool isPlayAnim = false;
    private float animTime = 0;
    private float animTimer = 0;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        isPlayAnim = false;
        returnBtn.SetActive(false);
        drawBtn.SetActive(true);

        for (int i = 0; i < teamDrawItemList.Count; i++)
        {
            if (i < TeamFightingDataCenter.GetFightResultMsg.drawList.Count)
            {
                teamDrawItemList[i].SetInfo(i);
            }
            else
            {
                teamDrawItemList[i].SetInfo(-1);
            }
        }
    }

    protected override void _OnClose()
    {
        base._OnClose();
    }

    protected override void _OnResume()
    {
        base._OnResume();
        if (backEffect != null) backEffect.Play();
    }

    protected override void _OnPause()
    {
        base._OnPause();
        if (backEffect != null) backEffect.Stop();
    }

    

    void Update()
    {
        if (!isPlayAnim)
            return;

        animTimer += Main.standardDeltaTime;
        // With no clip, animTime is 0, so the reveal happens on the first frame with positive
        // time.
        if (animTimer > animTime)
        {
            AnimOver();
        }
    }

    /// <summary>
    /// 动画播放完毕
    /// </summary>
    private void AnimOver()
    {
        isPlayAnim = false;
        returnBtn.SetActive(true);
        drawBtn.SetActive(false);

        for (int i = 0; i < teamDrawItemList.Count; i++)
        {
            teamDrawItemList[i].TurnOver();
        }
    }

    /// <summary>
    /// 开始翻牌
    /// </summary>
    public void OnDrawBtnClick()
    {
        animTimer = 0;
        isPlayAnim = true;

        drawBtn.SetActive(false);

        for (int i = 0; i < teamDrawItemList.Count; i++)
        {
            teamDrawItemList[i].StartTurn();
        }

        // isPlayAnim is already set before this block. If it throws, the error is logged and the
        // reveal still follows after the previous animTime.
        try
        {
            animTime = drawAnimation.clip != null ? drawAnimation.clip.length : 0;
            drawAnimation.Play();
        }
        catch (System.Exception ex)
        {
            Debug.LogError(ex);
        }
    }

    public void OnReturnBtnClick()
    {
        // The return button leaves this screen by loading the city scene.
        Main.StartCityScene();
    }
}
