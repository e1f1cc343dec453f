/*
 * A popup that lists a chest's rewards and shows a button chosen by the chest's status. SetInfo
 * has to be called after the panel opens. The get button runs the stored callback and then closes,
 * while OnClick closes without running it.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIDailyTaskBoxAwardPanel : UIPanelCtrlBase
{
	CommonDefine.voidfunc handleFunc;
	List<RewardData> rewardList;
    BoxStaus status;

    public UIButton btnGetAward;
    public UIButton btnCanNotGetAward;

	public UILabel lblGetAward;
	public UILabel lblCanNotGetAward;

	public AwardGridCtrl awardGrid;

	protected override void _OnOpen(params object[] obj)
    {
        
    }

    protected override void _OnClose()
    {
       
    }

    /// <summary>
    /// Both labels get the same text. Only CanOpen shows the get button, Opened and close show the
    /// disabled one, and any other status hides both.
    /// </summary>
    public void SetInfo(List<RewardData> RewardList, BoxStaus status,CommonDefine.voidfunc func)
	{
        this.rewardList = RewardList;
        this.status = status;
        this.handleFunc = func;
        if (this.status == BoxStaus.CanOpen)
        {
            this.lblGetAward.text = StormLocalization.Get("FB_Award_CanGet");
            this.lblCanNotGetAward.text = StormLocalization.Get("FB_Award_CanGet");

            this.btnGetAward.gameObject.SetActive(true);
            this.btnCanNotGetAward.gameObject.SetActive(false);
        }
        else if (this.status == BoxStaus.close)
        {
            this.lblGetAward.text = StormLocalization.Get("FB_Award_NotReach");
            this.lblCanNotGetAward.text = StormLocalization.Get("FB_Award_NotReach");

            this.btnGetAward.gameObject.SetActive(false);
            this.btnCanNotGetAward.gameObject.SetActive(true);
        }
        else if (this.status == BoxStaus.Opened)
        {
            this.lblGetAward.text = StormLocalization.Get("FB_Award_AlreadyGet");
            this.lblCanNotGetAward.text = StormLocalization.Get("FB_Award_AlreadyGet");

            this.btnGetAward.gameObject.SetActive(false);
            this.btnCanNotGetAward.gameObject.SetActive(true);
        }
        else
        {
            this.btnGetAward.gameObject.SetActive(false);
            this.btnCanNotGetAward.gameObject.SetActive(false);
        }

		awardGrid.ShowAwards(this.rewardList, false, false, 0f);
	}

	public void OnBtnGetAwardClick()
	{
		// The callback is optional. The panel closes whether or not one was given.
		if (handleFunc != null)
		{
			handleFunc();
		}

		base.CloseClick();
	}

	public void OnClick()
	{
		this.CloseClick();
	}
}
