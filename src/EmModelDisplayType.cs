/*
 * Display context kinds, numbered consecutively from None at 0, except where two explicit values
 * leave gaps.
 */
#pragma warning disable 109
using global::System;
using global::UnityEngine;
public enum EmModelDisplayType
{
	None,
	Normal,
	HeroPanelHeroDisplayInfo,
	FormationHeroDisplayInfo,
	MonsterModelDisplayInfo,
	WorldBossModelDisplayInfo,
	LimitRecruitHeroDisplayInfo,
	ArmyBossModelDisplayInfo,
	RecruitModelDisplayInfo,
	PetModelDisplayInfo,
	/// <summary>
	/// Set to 11, so 10 is unused; the following members count on to FbGuajiDisplayInfo at 29.
	/// </summary>
	competitionDisplayInfoTop1 = 11,
	competitionDisplayInfoTop2,
	competitionDisplayInfoTop3,
	haremDisplayInfo,
	FormationPetDisplayInfo,
	LoginLvBuDisplayInfo,
	NormalArtifactInfo,
	UpLeftArtifactInfo,
	UpRightArtifactInfo,
	InheritanceRightArtifactInfo,
	ChaoBelles,
	HitPlannner,
	HeroSubstitution1,
	HeroSubstitution2,
	HeroRecruitPanel,
	HeroSubstitutionShiTai1,
	HeroSubstitutionShiTai2,
	HeroDirectionRecruit,
	FbGuajiDisplayInfo,
	/// <summary>
	/// Fixed at 101, well apart from the consecutive range ending at 29.
	/// </summary>
	ArModelHit = 101
}
