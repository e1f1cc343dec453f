/*
 * Fills one betting-record row with the record's time as local hours and minutes and a localized
 * message built from the name and diamond amount.
 */
using System;
using UnityEngine;

public class BettingItemCtrl : UISuperGridItemCtrl
{
	public UILabel labelTime;
	public UILabel labelReward;
	
	public override void SetInfo(UISuperGridItemInfo data)
	{
		Rolemammon bettingInfo = (Rolemammon)data.mDataBase;
		// time is taken as milliseconds (10000 ticks each) added to a fixed tick offset. The
		// result has unspecified kind, so ToLocalTime treats it as UTC.
		DateTime dtCurLocalTime = new DateTime(621355968000000000 + bettingInfo.time * 10000);
		dtCurLocalTime = dtCurLocalTime.ToLocalTime();
		labelTime.text = string.Format("{0:D2}:{1:D2}", dtCurLocalTime.Hour, dtCurLocalTime.Minute);
		labelReward.text = string.Format(StormLocalization.Get("Betting_PlayerBettingMsg"), bettingInfo.name, bettingInfo.diamond);
	}
}
