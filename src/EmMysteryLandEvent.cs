/*
 * Eight event kinds numbered 1 through 8; zero matches no member.
 */
#pragma warning disable 109
using global::System;
using global::UnityEngine;
public enum EmMysteryLandEvent
{
	Rob = 1,
	GoodLuck,
	Investment,
	Knowledge,
	Identification,
	HelpOldMan,
	RescueGirls,
	PickUpSomething
}
