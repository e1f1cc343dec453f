/*
 * Tooltip panel that shows a checkpoint box card with its localized name and description, then
 * hands the box back through a callback on close. _OnOpen expects the card object, the box bean
 * and an Action<CheckpointBoxBean>; with fewer than three arguments nothing is shown.
 */
using System;
using UnityEngine;

public class EliteCopyPanel_tips : UIPanelCtrlBase
{
	public Transform cardParent;
	public UILabel titleText;
	public UILabel desText;
	private Action<CheckpointBoxBean> closeEvent;
	private CheckpointBoxBean bean;

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);
		if (obj == null || obj.Length < 3)
		{
			return;
		}
		GameObject cardObj = obj[0] as GameObject;
		cardObj.transform.parent = this.cardParent;
		cardObj.transform.localPosition = Vector3.zero;
		cardObj.transform.localScale = Vector3.one;
		EliteCopyCardsCtrl cardsCtrl = cardObj.GetComponent<EliteCopyCardsCtrl>();
		cardsCtrl.ResetObj(true);
		this.bean = (obj[1] as CheckpointBoxBean);
		// A null bean returns before the callback is stored, so closing then reports nothing.
		if (this.bean == null)
		{
			return;
		}
		ChallengeCarInfoTemplateVO templateVO = ChallengeCarInfoTemplateVODataCenter.GetTemplateVO(this.bean.status, true);
		if (templateVO != null)
		{
			this.titleText.text = StormLocalization.Get(templateVO.NameId);
			this.desText.text = StormLocalization.Get(templateVO.DescId);
		}
		this.closeEvent = (obj[2] as Action<CheckpointBoxBean>);
	}

	protected override void _OnClose()
	{
		base._OnClose();
		// Unity defers Destroy to the end of the frame, so childCount stays fixed and every child,
		// including the reparented card, is removed.
		for (int i = 0; i < this.cardParent.childCount; i++)
		{
			UnityEngine.Object.Destroy(this.cardParent.GetChild(i).gameObject);
		}
		if (this.closeEvent != null)
		{
			this.closeEvent.Invoke(this.bean);
		}
		this.bean = null;
		this.closeEvent = null;
	}
}
