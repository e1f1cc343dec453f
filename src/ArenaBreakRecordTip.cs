/*
 * Shows a popup after an arena rank record is broken, filling rank labels and an award section
 * from the server message. SetData resets position and alpha, and PlayAnimaton or OnClick starts a
 * timer. Update then slides the popup upward while fading it out, and hides it when the timer runs
 * out.
 */
using UnityEngine;

public class ArenaBreakRecordTip : MonoBehaviour
{
    public float            moveDist;
	
	public float            moveTime;
	
	public AnimationCurve   moveCurve;

    public UILabel          labelNewRank;

    public UILabel          labelUpRank;

    public UILabel          labelDiamondCount;
	
	public UIPanel          myPanel;
    public GameObject       noAward;
    public GameObject       getAward;
	/// <summary>
	/// Counts down from moveTime to zero. At zero or below, Update does nothing and a click may
	/// start the slide.
	/// </summary>
	float                   timer = 0.0f;

	void Update()
	{
		if (timer <= 0.0f)
			return;
		
		timer -= Time.deltaTime;
		
		// k falls toward 0. With moveTime 0.5 and 0.25 s left, k is 0.5, so the popup sits halfway
		// up moveDist at half alpha.
		float k = timer/moveTime;
		
		Vector3 tmpPos = Vector3.zero;
		
		tmpPos.y = (1.0f - k) * moveDist;

		transform.localPosition = tmpPos;

        myPanel.alpha = k;
		
		// The frame that crosses zero hides the popup and reports a blank-screen close to the
		// beginners guide.
		if (timer <= 0.0f)
		{
			gameObject.SetActive(false);
			
			BeginnersGuideLogic.ProcessEvent(EmGuideEvent.ClosePanelViaClickScreenBlank, 0);
		}
	}


    /// <summary>
    /// 设置内容
    /// </summary>
    public void SetData(GC_Arena_History_Msg msg)
    {
		transform.localPosition = Vector3.zero;

		myPanel.alpha = 1.0f;

        labelNewRank.text = string.Format(StormLocalization.Get("Arena_BreakRecordNewRank"), msg.rank);

        labelUpRank.text = string.Format(StormLocalization.Get("Arena_BreakRecordUpRank"), msg.upRank);
        // Only ranks of 5000 or better show the diamond award and play the currency effect.
        if (msg.rank <= 5000)
        {
            noAward.SetActive(false);
            getAward.SetActive(true);
            labelDiamondCount.text = msg.diamond.ToString();

            UIMoneyPanel.PlayYuanBaoEffect();
        }
        else
        {
            noAward.SetActive(true);
            getAward.SetActive(false);
        }
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    public void PlayAnimaton()
    {
		timer = moveTime;
    }


    /// <summary>
    /// 点击回调函数
    /// </summary>
    public void OnClick()
    {
		// A click during the slide does not restart it.
		if (timer <= 0.0f)
		{
			PlayAnimaton();
		}

        ShowLevelUpNote();
    }

    public void ShowLevelUpNote()
    {
    }
}
