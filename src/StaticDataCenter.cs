/*
 * Loads the game's static data tables from scene objects and answers lookups against them.
 * InitDataMap walks the GameObjects listed by StaticDataCenterMgr and switches on each object's
 * name. From them it builds derived indexes: a merged image map, wave lists per chapter or level,
 * cumulative card weights and split message templates. It calls Init on most data centers and
 * finally sets inited. Most other methods scan a data center's array for the first row matching
 * the given keys, or forward to that table's GetTemplateVO. Several results are cached in static
 * fields (constants, conversion factors, item-library groups, club rewards), and InitDataMap does
 * not clear those caches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StaticDataCenter
{
	public StaticDataCenter()
	{
	}

	/// <summary>
	/// Clears the derived indexes first so that a repeated call rebuilds them instead of appending.
	/// Without these Clear calls, a second run would throw on the first image ID that
	/// Dictionary.Add had already seen.
	/// </summary>
	public static void InitDataMap()
	{
		StaticDataCenter.battleNormalWaveInEachChapterDic.Clear();
		StaticDataCenter.battleSpecialWaveInEachChapterDic.Clear();
		StaticDataCenter.battleNightmareWaveInEachChapterDic.Clear();
		StaticDataCenter.cardDC = null;
		StaticDataCenter.cardRangeWeightTotal = 0;
		StaticDataCenter.battleTowerData = null;
		StaticDataCenter.iconTemplateDic.Clear();
		// Each object is routed by its GameObject name, not by its component type. A name that
		// matches no case falls through to the default branch, which only calls Init.
		for (int i = 0; i < StaticDataCenterMgr._instance.dataCenterList.Count; i++)
		{
			GameObject gameObject = StaticDataCenterMgr._instance.dataCenterList[i];
			// A null list entry is logged and skipped, and the loop goes on to the next object.
			if (gameObject == null)
			{
				Debug.LogError("警告 !!!!!!静态数据中心 staticDatacenter 中有空的DBCenter对象,请策划同学处理!!!!! 生成全部数据表");
			}
			else
			{
				// GetComponent returns null when the object has no StaticDataCenterBase. The
				// branches that call Init check for that first.
				StaticDataCenterBase component = gameObject.GetComponent<StaticDataCenterBase>();
				string name = gameObject.name;
				switch (name)
				{
				// The image tables feed one iconTemplateDic keyed by imageID. In this case and the
				// next two, Dictionary.Add throws ArgumentException on an imageID already present,
				// which stops the rest of InitDataMap. None of the image cases call Init.
				case "IconImageDataDataCenter":
					for (int j = 0; j < (component as IconImageDataDataCenter).array.Length; j++)
					{
						ImageResData imageResData = (component as IconImageDataDataCenter).array[j];
						StaticDataCenter.iconTemplateDic.Add(imageResData.imageID, imageResData);
					}
					break;
				case "OtherImageDataDataCenter":
					for (int k = 0; k < (component as OtherImageDataDataCenter).array.Length; k++)
					{
						ImageResData imageResData = (component as OtherImageDataDataCenter).array[k];
						StaticDataCenter.iconTemplateDic.Add(imageResData.imageID, imageResData);
					}
					break;
				case "HeadIconImageDataDataCenter":
					for (int l = 0; l < (component as HeadIconImageDataDataCenter).array.Length; l++)
					{
						ImageResData imageResData = (component as HeadIconImageDataDataCenter).array[l];
						StaticDataCenter.iconTemplateDic.Add(imageResData.imageID, imageResData);
					}
					break;
				// For this table only, a repeated imageID is logged and the later row dropped, so
				// the first entry stays.
				case "FIXIDIMAGEDataCenter":
					for (int m = 0; m < (component as FIXIDIMAGEDataCenter).array.Length; m++)
					{
						ImageResData imageResData = (component as FIXIDIMAGEDataCenter).array[m];
                        if (!StaticDataCenter.iconTemplateDic.ContainsKey(imageResData.imageID))
                        {
                            StaticDataCenter.iconTemplateDic.Add(imageResData.imageID, imageResData);
                        }
                        else
                        {
                            Debug.LogError("FIXIDIMAGEDataCenter, ID is exist in this Dic!" + imageResData.imageID);
                        }
					}
					break;
				// Builds three wave indexes: elite waves by chapter, nightmare waves by chapter,
				// and every non-nightmare wave by levelID. The elite and nightmare checks are
				// independent, so an elite wave that is not nightmare lands in both the special
				// map and the normal map. Waves are appended in array order.
				case "BattleNormalSetVODataCenter":
				{
					for (int n = 0; n < (component as BattleNormalSetVODataCenter).array.Length; n++)
					{
						BattleNormalSetVO battleNormalSetVO = (component as BattleNormalSetVODataCenter).array[n];
						int chapter = battleNormalSetVO.chapter;
						if (EnumCollection.IsElite(battleNormalSetVO))
						{
							if (!StaticDataCenter.battleSpecialWaveInEachChapterDic.ContainsKey(chapter))
							{
								StaticDataCenter.battleSpecialWaveInEachChapterDic.Add(chapter, new List<int>());
							}
							StaticDataCenter.battleSpecialWaveInEachChapterDic[chapter].Add(battleNormalSetVO.waveID);
						}
						if (EnumCollection.IsNightmare(battleNormalSetVO))
						{
							if (!StaticDataCenter.battleNightmareWaveInEachChapterDic.ContainsKey(chapter))
							{
								StaticDataCenter.battleNightmareWaveInEachChapterDic.Add(chapter, new List<int>());
							}
							StaticDataCenter.battleNightmareWaveInEachChapterDic[chapter].Add(battleNormalSetVO.waveID);
						}
						else
						{
							if (!StaticDataCenter.battleNormalWaveInEachChapterDic.ContainsKey(battleNormalSetVO.levelID))
							{
								StaticDataCenter.battleNormalWaveInEachChapterDic.Add(battleNormalSetVO.levelID, new List<int>());
							}
							StaticDataCenter.battleNormalWaveInEachChapterDic[battleNormalSetVO.levelID].Add(battleNormalSetVO.waveID);
						}
					}
					// Init runs only after the wave indexes are built from the array.
					if (component != null)
					{
						component.Init();
					}
					break;
				}
				// Turns each nonzero weight into a running total, so GetRandomCardIDByWeight can
				// pick a card with one draw against ascending bounds. Example: weights 5, 0, 3
				// give a total of 8 and stored weights 5, 0, 8. The card rows are rewritten in
				// place.
				case "CardTemplateVODataCenter":
					// When a total has already been accumulated in this pass, for example by a
					// second object with this name, the whole case is skipped, Init included.
					if (StaticDataCenter.cardRangeWeightTotal == 0)
					{
						StaticDataCenter.cardDC = (component as CardTemplateVODataCenter);
						for (int cardIndex = 0; cardIndex < StaticDataCenter.cardDC.array.Length; cardIndex++)
						{
							CardTemplateVO cardTemplateVO = StaticDataCenter.cardDC.array[cardIndex];
							StaticDataCenter.cardRangeWeightTotal += cardTemplateVO.weight;
							// A zero-weight row keeps 0 as its bound, and no draw of 0 or more is
							// below 0, so that card is never picked.
							if (cardTemplateVO.weight != 0)
							{
								cardTemplateVO.weight = StaticDataCenter.cardRangeWeightTotal;
							}
						}
						if (component != null)
						{
							component.Init();
						}
					}
					break;
				// Keeps the reference for IsTowerLocked; without it, that method logs and returns
				// 0.
				case "BattleTowerTemplateVODataCenter":
					if (component != null)
					{
						StaticDataCenter.battleTowerData = component as BattleTowerTemplateVODataCenter;
						component.Init();
					}
					break;
				// Init runs first so that messageTemplateVODataCenter.instance and its ID lookup
				// are ready. Each row's otherid is split on '|' with empty pieces dropped, and
				// every piece becomes a copy of the row with ID = row ID + piece index + 1.
				// Example: ID 500 with otherid "a||b" yields 501 for a and 502 for b.
				case "messageTemplateVODataCenter":
					if (component != null)
					{
						component.Init();
						for (int msgIndex = 0; msgIndex < messageTemplateVODataCenter.instance.array.Length; msgIndex++)
						{
							messageTemplateVO messageTemplateVO = messageTemplateVODataCenter.instance.array[msgIndex];
							string[] otherIds = messageTemplateVO.otherid.Split(new char[]
							{
								'|'
							}, StringSplitOptions.RemoveEmptyEntries);
							for (int pieceIndex = 0; pieceIndex < otherIds.Length; pieceIndex++)
							{
								// A generated ID that already exists is logged and that piece is
								// skipped. The table must therefore leave the IDs after a row free
								// for its pieces.
								if (messageTemplateVODataCenter.CheckHasID(messageTemplateVO.ID + pieceIndex + 1))
								{
									Debug.LogError("messageTemplateVO 出现重复的ID " + (messageTemplateVO.ID + pieceIndex + 1));
								}
								else
								{
									messageTemplateVO splitTemplateVO = MUtils.messageTemplateVOCopyValue(messageTemplateVO, otherIds[pieceIndex]);
									splitTemplateVO.ID = messageTemplateVO.ID + pieceIndex + 1;
									messageTemplateVODataCenter.AddTemplateVO(splitTemplateVO.ID, splitTemplateVO);
								}
							}
						}
					}
					break;
				default:
					if (component != null)
					{
						component.Init();
					}
					break;
				}
			}
		}
		// Set only after every object has been handled; an exception in any case leaves the flag
		// unchanged.
		StaticDataCenter.inited = true;
	}

	/// <summary>
	/// Returns the role level needed to open the tower in the current level (Main.levelID) when the
	/// role's level is below it, otherwise 0. Example: openArgument 20 with role level 15 returns
	/// 20, while level 20 returns 0. It also returns 0 when no row matches or the tower data was
	/// not loaded, so 0 alone cannot tell open from unknown.
	/// </summary>
	public static int IsTowerLocked(int towerId)
	{
		if (StaticDataCenter.battleTowerData == null)
		{
			Debug.LogError("BattleTowerTemplateVODataCenter is not initialized.");
			return 0;
		}
		int levelID = Main.levelID;
		int lv = RoleDataCenter.roleInfoData.roleInfoBean.lv;
		BattleTowerTemplateVO[] array = StaticDataCenter.battleTowerData.array;
		foreach (BattleTowerTemplateVO battleTowerTemplateVO in array)
		{
			if (battleTowerTemplateVO.levelID == levelID && battleTowerTemplateVO.towerID == towerId)
			{
				if (lv < battleTowerTemplateVO.openArgument)
				{
					return battleTowerTemplateVO.openArgument;
				}
				return 0;
			}
		}
		return 0;
	}

	/// <summary>
	/// Draws in [0, cardRangeWeightTotal) and returns the first card whose cumulative weight is
	/// greater than the draw. With stored weights 5, 0, 8, draws 0–4 pick the first card and 5–7
	/// pick the third. The first row's ID is the fallback when no bound exceeds the draw. cardDC
	/// must already be set by InitDataMap.
	/// </summary>
	public static int GetRandomCardIDByWeight()
	{
		int draw = UnityEngine.Random.Range(0, StaticDataCenter.cardRangeWeightTotal);
		int id = StaticDataCenter.cardDC.array[0].ID;
		CardTemplateVO[] array = StaticDataCenter.cardDC.array;
		for (int i = 0; i < array.Length; i++)
		{
			CardTemplateVO cardTemplateVO = array[i];
			if (draw < cardTemplateVO.weight)
			{
				id = cardTemplateVO.ID;
				break;
			}
		}
		return id;
	}

	/// <summary>
	/// Unknown IDs are logged and give null, so callers must handle a null result.
	/// </summary>
	public static ImageResData GetIconImageData(int id)
	{
		if (StaticDataCenter.iconTemplateDic.ContainsKey(id))
		{
			return StaticDataCenter.iconTemplateDic[id];
		}
		Debug.LogError("GetIconImageData: image is not existed. imageId=" + id);
		return null;
	}

	/// <summary>
	/// Linear scan in array order: the first row with this ornament ID and level wins, and null
	/// means no match.
	/// </summary>
	public static OrnamentsRefineTemplateVO GetOrnamentsRefineTemplateVO(int ornamentID, int lev)
	{
		OrnamentsRefineTemplateVO[] array = OrnamentsRefineTemplateVODataCenter.instance.array;
		foreach (OrnamentsRefineTemplateVO ornamentsRefineTemplateVO in array)
		{
			if (ornamentsRefineTemplateVO.lv == lev && ornamentsRefineTemplateVO.ornamentsid == ornamentID)
			{
				return ornamentsRefineTemplateVO;
			}
		}
		return null;
	}

	/// <summary>
	/// Null entries sort before non-null ones; otherwise entries sort by openLv ascending.
	/// </summary>
	public static int SortNewFunctionByOpenLev(NewFunctionTemplateVO an, NewFunctionTemplateVO bn)
	{
		if (an == null && bn == null)
		{
			return 0;
		}
		if (an != null && bn == null)
		{
			return 1;
		}
		if (an == null && bn != null)
		{
			return -1;
		}
		return an.openLv.CompareTo(bn.openLv);
	}

	/// <summary>
	/// Copies the table so that the synthetic harem entries added next never reach the data
	/// center's array. After sorting by openLv, it keeps entries with banList 1 whose openLv is at
	/// least lev, skips ID 128, and stops once count entries are collected. A count larger than the
	/// number of matches returns all of them. List.Sort is not stable, so entries with equal openLv
	/// come back in no fixed order.
	/// </summary>
	public static List<NewFunctionTemplateVO> GetNewFunctionOpenData(int lev, int count)
	{
		List<NewFunctionTemplateVO> result = new List<NewFunctionTemplateVO>();
		List<NewFunctionTemplateVO> candidates = new List<NewFunctionTemplateVO>(NewFunctionTemplateVODataCenter.instance.array);
		StaticDataCenter.GetNewHaremHeroSkillOpen(candidates, lev);
		candidates.Sort(new Comparison<NewFunctionTemplateVO>(StaticDataCenter.SortNewFunctionByOpenLev));
		using (List<NewFunctionTemplateVO>.Enumerator enumerator = candidates.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				NewFunctionTemplateVO newFunctionTemplateVO = enumerator.Current;
				if (newFunctionTemplateVO.banList == 1 && newFunctionTemplateVO.openLv >= lev)
				{
					if (newFunctionTemplateVO.ID != 128)
					{
						result.Add(newFunctionTemplateVO);
					}
				}
				if (result.Count == count)
				{
					break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// For each hero in HaremDataCenter's list, offers five synthetic entries, one per unlock
	/// level, each labelled with the hero's localized name and the hero row's picture.
	/// </summary>
	private static void GetNewHaremHeroSkillOpen(List<NewFunctionTemplateVO> list, int roleLv)
	{
		List<int> haremHeroList = HaremDataCenter.GetHaremHeroList();
		for (int i = 0; i < haremHeroList.Count; i++)
		{
			HaremTemplateVO templateVO = HaremTemplateVODataCenter.GetTemplateVO(haremHeroList[i], true);
			HeroTemplateVO templateVO2 = HeroTemplateVODataCenter.GetTemplateVO(templateVO.heroID, true);
			string heroName = StormLocalization.Get(templateVO2.nameType);
			StaticDataCenter.AddHaremHeroSkillOpen(roleLv, list, heroName, templateVO.picture, templateVO.unlockLevel1, 1);
			StaticDataCenter.AddHaremHeroSkillOpen(roleLv, list, heroName, templateVO.picture, templateVO.unlockLevel2, 2);
			StaticDataCenter.AddHaremHeroSkillOpen(roleLv, list, heroName, templateVO.picture, templateVO.unlockLevel3, 3);
			StaticDataCenter.AddHaremHeroSkillOpen(roleLv, list, heroName, templateVO.picture, templateVO.unlockLevel4, 4);
			StaticDataCenter.AddHaremHeroSkillOpen(roleLv, list, heroName, templateVO.picture, templateVO.unlockLevel5, 5);
		}
	}

	/// <summary>
	/// Adds the entry only when its unlock level is at or above roleLv, which matches the openLv
	/// &gt;= lev filter applied later. banList is set to 1 so GetNewFunctionOpenData accepts it.
	/// desID receives finished text: the localized pattern filled with the hero name and the skill
	/// order 1–5.
	/// </summary>
	private static void AddHaremHeroSkillOpen(int roleLv, List<NewFunctionTemplateVO> list, string heroName, int pic, int openLv, int skillOrder)
	{
		if (openLv >= roleLv)
		{
			NewFunctionTemplateVO newFunctionTemplateVO = new NewFunctionTemplateVO();
			newFunctionTemplateVO.functionNameLang = "LevelUp_HaremHeroSkill";
			newFunctionTemplateVO.banList = 1;
			newFunctionTemplateVO.picture = pic;
			newFunctionTemplateVO.openLv = openLv;
			newFunctionTemplateVO.desID = string.Format(StormLocalization.Get("NewGuide_NewHaremHeroSkill"), heroName, skillOrder);
			list.Add(newFunctionTemplateVO);
		}
	}

	/// <summary>
	/// The first row matching both equipID and grade wins; null means no match.
	/// </summary>
	public static advanceTemplateVO GetAdvanceTemplateVO(int equipID, int grade)
	{
		advanceTemplateVO[] array = advanceTemplateVODataCenter.instance.array;
		foreach (advanceTemplateVO advanceTemplateVO in array)
		{
			if (advanceTemplateVO.equipID == equipID && advanceTemplateVO.grade == grade)
			{
				return advanceTemplateVO;
			}
		}
		return null;
	}

	/// <summary>
	/// Forwards to the table's own lookup; the default id 1 serves callers that pass nothing.
	/// </summary>
	public static BattleNormalSetVO GetBattleNormalTemplate(int id = 1)
	{
		return BattleNormalSetVODataCenter.GetTemplateVO(id, true);
	}

	/// <summary>
	/// Returns the stored list itself, not a copy, so changing it changes the index until the next
	/// InitDataMap. Returns null for a level with no waves.
	/// </summary>
	public static List<int> GetBattleNormalsInLevel(int levelID)
	{
		if (StaticDataCenter.battleNormalWaveInEachChapterDic == null || !StaticDataCenter.battleNormalWaveInEachChapterDic.ContainsKey(levelID))
		{
			return null;
		}
		return StaticDataCenter.battleNormalWaveInEachChapterDic[levelID];
	}

	public static List<int> GetBattleSpecialsInChapter(int chapterID)
	{
		if (StaticDataCenter.battleSpecialWaveInEachChapterDic == null || !StaticDataCenter.battleSpecialWaveInEachChapterDic.ContainsKey(chapterID))
		{
			return null;
		}
		return StaticDataCenter.battleSpecialWaveInEachChapterDic[chapterID];
	}

	public static List<int> GetBattleNightmaresInChapter(int chapterID)
	{
		if (StaticDataCenter.battleNightmareWaveInEachChapterDic == null || !StaticDataCenter.battleNightmareWaveInEachChapterDic.ContainsKey(chapterID))
		{
			return null;
		}
		return StaticDataCenter.battleNightmareWaveInEachChapterDic[chapterID];
	}

	/// <summary>
	/// Returns null both when the table is not loaded and when no row matches.
	/// </summary>
	public static RefineTemplateVO GetRefineTemplateData(int grade, int level)
	{
		if (RefineTemplateVODataCenter.instance == null)
		{
			return null;
		}
		RefineTemplateVO[] array = RefineTemplateVODataCenter.instance.array;
		foreach (RefineTemplateVO refineTemplateVO in array)
		{
			if (refineTemplateVO.refineLv == level && refineTemplateVO.grade == grade)
			{
				return refineTemplateVO;
			}
		}
		return null;
	}

	public static OrnamentsUpTemplateVO GetOrnamentsUpTemplateData(int grade, int level)
	{
		if (OrnamentsUpTemplateVODataCenter.instance == null)
		{
			return null;
		}
		OrnamentsUpTemplateVO[] array = OrnamentsUpTemplateVODataCenter.instance.array;
		foreach (OrnamentsUpTemplateVO ornamentsUpTemplateVO in array)
		{
			if (ornamentsUpTemplateVO.lv == level && ornamentsUpTemplateVO.grade == grade)
			{
				return ornamentsUpTemplateVO;
			}
		}
		return null;
	}

	/// <summary>
	/// A suit matches when any of its four equipment slots equals equipID; the first such suit in
	/// array order is returned.
	/// </summary>
	public static SuitTemplateVO GetSuitTempByEquipID(int equipID)
	{
		SuitTemplateVO[] array = SuitTemplateVODataCenter.instance.array;
		foreach (SuitTemplateVO suitTemplateVO in array)
		{
			if (suitTemplateVO.equipid1 == equipID || suitTemplateVO.equipid2 == equipID || suitTemplateVO.equipid3 == equipID || suitTemplateVO.equipid4 == equipID)
			{
				return suitTemplateVO;
			}
		}
		return null;
	}

	/// <summary>
	/// All three keys must match; isGold is compared as an int.
	/// </summary>
	public static PromotionTemplateVO GetPromotionTempVOByGradeAndStage(int equipType, int succinctStage, int isGold)
	{
		PromotionTemplateVO[] array = PromotionTemplateVODataCenter.instance.array;
		foreach (PromotionTemplateVO promotionTemplateVO in array)
		{
			if (promotionTemplateVO.equipType == equipType && promotionTemplateVO.succinctStage == succinctStage && promotionTemplateVO.isGold == isGold)
			{
				return promotionTemplateVO;
			}
		}
		return null;
	}

	public static PromotionadditionTemplateVO GetPromotionAddVOByEqupId(int equipId, int succintStage)
	{
		PromotionadditionTemplateVO[] array = PromotionadditionTemplateVODataCenter.instance.array;
		foreach (PromotionadditionTemplateVO promotionadditionTemplateVO in array)
		{
			if (promotionadditionTemplateVO.equipID == equipId && promotionadditionTemplateVO.succinctStage == succintStage)
			{
				return promotionadditionTemplateVO;
			}
		}
		return null;
	}

	/// <summary>
	/// Groups rows by libraryID on the first request and caches the list, empty lists included.
	/// Later calls return the same list object without rescanning. Nothing here clears this cache,
	/// InitDataMap included.
	/// </summary>
	public static List<ItemLibraryTemplateVO> GetItemLibraryTemplateVOList(int library)
	{
		if (!StaticDataCenter.itemLibraryTempDict.ContainsKey(library))
		{
			List<ItemLibraryTemplateVO> list = new List<ItemLibraryTemplateVO>();
			ItemLibraryTemplateVO[] array = ItemLibraryTemplateVODataCenter.instance.array;
			foreach (ItemLibraryTemplateVO itemLibraryTemplateVO in array)
			{
				if (library == itemLibraryTemplateVO.libraryID)
				{
					list.Add(itemLibraryTemplateVO);
				}
			}
			StaticDataCenter.itemLibraryTempDict[library] = list;
		}
		return StaticDataCenter.itemLibraryTempDict[library];
	}

	/// <summary>
	/// A miss is logged with both keys before null is returned.
	/// </summary>
	public static BattleResetTemplateVO GetBattleResetTemplate(int battleType, int resetItmes)
	{
		BattleResetTemplateVO[] array = BattleResetTemplateVODataCenter.instance.array;
		foreach (BattleResetTemplateVO battleResetTemplateVO in array)
		{
			if (battleResetTemplateVO.battleType == battleType && resetItmes == battleResetTemplateVO.frequency)
			{
				return battleResetTemplateVO;
			}
		}
		Debug.LogError(string.Format("BattleResetTemplateVO battleType = {0}, resetTimes = {1} is no found", battleType, resetItmes));
		return null;
	}

	/// <summary>
	/// Refills one shared list on every call, so a list returned earlier is emptied and refilled by
	/// the next call. Copy it to keep the result.
	/// </summary>
	public static List<GMTemplateVO> GetGMTemlateVOsByWaveID(int waveID)
	{
		StaticDataCenter.gmTempList.Clear();
		GMTemplateVO[] array = GMTemplateVODataCenter.instance.array;
		foreach (GMTemplateVO gmtemplateVO in array)
		{
			if (gmtemplateVO.wave == waveID)
			{
				StaticDataCenter.gmTempList.Add(gmtemplateVO);
			}
		}
		return StaticDataCenter.gmTempList;
	}

	/// <summary>
	/// Clears the caller's list and fills it with the rows of the given feeType; the list passed in
	/// must not be null.
	/// </summary>
	public static void GetClubFeeTemplateVOByType(ref List<ClubFeeTemplateVO> clubFeeLst, int type)
	{
		clubFeeLst.Clear();
		ClubFeeTemplateVO[] array = ClubFeeTemplateVODataCenter.instance.array;
		foreach (ClubFeeTemplateVO clubFeeTemplateVO in array)
		{
			if (clubFeeTemplateVO.feeType == type)
			{
				clubFeeLst.Add(clubFeeTemplateVO);
			}
		}
	}

	public static MonsterTemplateVO GetMonsterTemplate(int id)
	{
		return MonsterTemplateVODataCenter.GetTemplateVO(id, true);
	}

	public static HeroTemplateVO GetHeroTemplate(int id)
	{
		return HeroTemplateVODataCenter.GetTemplateVO(id, true);
	}

	public static HeroFragmentTemplateVO GetHeroFragmentTemplate(int id)
	{
		return HeroFragmentTemplateVODataCenter.GetTemplateVO(id, true);
	}

	public static BattleLevelInfoVO GetBattleLevelInfoTemplate(int id = 1)
	{
		return BattleLevelInfoVODataCenter.GetTemplateVO(id, true);
	}

	public static BattleSpoilsTemplateVO GetBattleSpoilsTemplate(int id = 1)
	{
		return BattleSpoilsTemplateVODataCenter.GetTemplateVO(id, true);
	}

	public static SceneInteractiveTemplateVO GetSceneInteractiveTemplate(int id)
	{
		return SceneInteractiveTemplateVODataCenter.GetTemplateVO(id, true);
	}

	public static SkillTemplateVO GetSkillTemplate(int id)
	{
		return SkillTemplateVODataCenter.GetTemplateVO(id, true);
	}

	public static TaskTemplateVO GetTaskTemplateVO(int id)
	{
		return TaskTemplateVODataCenter.GetTemplateVO(id, true);
	}

	public static EquipTemplateVO GetEquipTemplateVO(int id)
	{
		return EquipTemplateVODataCenter.GetTemplateVO(id, true);
	}

	public static ItemTemplateVO GetItemTemplateVO(int id)
	{
		return ItemTemplateVODataCenter.GetTemplateVO(id, true);
	}

	public static GrowupStarTemplateVO GetGrowupskillTemplateVO(int id)
	{
		return GrowupStarTemplateVODataCenter.GetTemplateVO(id, true);
	}

	public static PlayerExpTemplateVO GetPlayerExpTemplateVO(int level)
	{
		return PlayerExpTemplateVODataCenter.GetTemplateVO(level, true);
	}

	public static heroExpTemplateVO GetHeroExpTemplateVO(int level)
	{
		return heroExpTemplateVODataCenter.GetTemplateVO(level, true);
	}

	public static GotoTemplateVO GetGoToTemplateVO(int id)
	{
		return GotoTemplateVODataCenter.GetTemplateVO(id, true);
	}

	public static giftTemplateVO GetGifTemplateVO(int id)
	{
		return giftTemplateVODataCenter.GetTemplateVO(id, true);
	}

	public static EndlessDekaronTemplateVO GetEndlessDekaronTemplate(int id)
	{
		return EndlessDekaronTemplateVODataCenter.GetTemplateVO(id, true);
	}

	public static coinTemplateVO GetCoinTemplate(int id)
	{
		return coinTemplateVODataCenter.GetTemplateVO(id, true);
	}

	public static AttributeBonusTemplateVO GetAttributeBonusTemplate(int id)
	{
		return AttributeBonusTemplateVODataCenter.GetTemplateVO(id, true);
	}

	public static MysticalTemplateVO GetMysticalTemplate(int id)
	{
		return MysticalTemplateVODataCenter.GetTemplateVO(id, true);
	}

	public static TreasureTemplateVO GetTreasureTemplate(int id)
	{
		return TreasureTemplateVODataCenter.GetTemplateVO(id, true);
	}

	/// <summary>
	/// Lazily caches constant row 1. A null result is fetched again on the next call.
	/// </summary>
	public static constantTemplateVO GetConstVO()
	{
		if (StaticDataCenter._constVO == null)
		{
			StaticDataCenter._constVO = constantTemplateVODataCenter.GetTemplateVO(1, true);
		}
		return StaticDataCenter._constVO;
	}

	/// <summary>
	/// Same lazy caching, for club constant row 1.
	/// </summary>
	public static ClubConstantTemplateVO GetClubConstVO()
	{
		if (StaticDataCenter._clubConstVO == null)
		{
			StaticDataCenter._clubConstVO = ClubConstantTemplateVODataCenter.GetTemplateVO(1, true);
		}
		return StaticDataCenter._clubConstVO;
	}

	/// <summary>
	/// Converts a raw chance value to a fraction, with the constant table's chance as the
	/// denominator, cached as its reciprocal. Example: a constant of 10000 gives a factor of
	/// 0.0001, so GetPercent(2500) returns 0.25. Zero marks the factor as not yet computed; the
	/// public field can be reset to force a reread.
	/// </summary>
	public static float GetPercent(int chance)
	{
		if (StaticDataCenter._chanceFactor == 0f)
		{
			StaticDataCenter._chanceFactor = 1f / constantTemplateVODataCenter.GetTemplateVO(1, true).chance;
		}
		return StaticDataCenter._chanceFactor * chance;
	}

	/// <summary>
	/// Scales to fixed point with 10000 units per whole. The result fits in an int only for mana
	/// within ±214748.
	/// </summary>
	public static int GetMana10000(int mana)
	{
		return mana * 10000;
	}

	/// <summary>
	/// Integer division truncates toward zero: 25000 gives 2, 19999 gives 1 and -15000 gives -1.
	/// </summary>
	public static int GetMana(int mana)
	{
		return mana / 10000;
	}

	/// <summary>
	/// Converts frames to seconds through 1 / frameRate. Example: with a frameRate of 30, 45 frames
	/// give 1.5.
	/// </summary>
	public static float GetFrameTime(int frame)
	{
		if (StaticDataCenter._frameFactor == 0f)
		{
			StaticDataCenter._frameFactor = 1f / constantTemplateVODataCenter.GetTemplateVO(1, true).frameRate;
		}
		return StaticDataCenter._frameFactor * frame;
	}

	/// <summary>
	/// Same scheme with the time constant. Example: a time of 1000 makes GetTime(2500) equal 2.5.
	/// </summary>
	public static float GetTime(int time)
	{
		if (StaticDataCenter._timeFactor == 0f)
		{
			StaticDataCenter._timeFactor = 1f / constantTemplateVODataCenter.GetTemplateVO(1, true).time;
		}
		return StaticDataCenter._timeFactor * time;
	}

	/// <summary>
	/// Cached from the constant row. Because 0 doubles as the not-loaded marker, a configured 0 is
	/// reread on every access.
	/// </summary>
	public static int maxFormationSize
	{
		get
		{
			if (StaticDataCenter._maxFormationSize == 0)
			{
				StaticDataCenter._maxFormationSize = StaticDataCenter.GetConstVO().maxFormationSize;
			}
			return StaticDataCenter._maxFormationSize;
		}
	}

	public static int pvpBattleHeroSize
	{
		get
		{
			if (StaticDataCenter._pvpBattleHeroSize == 0)
			{
				StaticDataCenter._pvpBattleHeroSize = StaticDataCenter.GetConstVO().pvpBattleHeroSize;
			}
			return StaticDataCenter._pvpBattleHeroSize;
		}
	}

	/// <summary>
	/// Runs once. For each club level row it builds an array of three reward lists: index 0 from
	/// the awardPowerNo1 fields, 1 from awardWin, and 2 from awardPass. Each list holds three
	/// entries in field order 1–3, added whatever their values. Dictionary.Add throws on a repeated
	/// levelID.
	/// </summary>
	private static void InitClubLevelRewardDatas()
	{
		if (StaticDataCenter.clubLevelRewarddataInit)
		{
			return;
		}
		ClubLevelTemplateVO[] array = ClubLevelTemplateVODataCenter.instance.array;
		foreach (ClubLevelTemplateVO clubLevelTemplateVO in array)
		{
			List<RewardData>[] rewardLists = new List<RewardData>[3];
			List<RewardData> powerRewards = new List<RewardData>();
			RewardData rewardData = new RewardData();
			rewardData.rewardId = clubLevelTemplateVO.awardPowerNo1ID1;
			rewardData.rewardKind = clubLevelTemplateVO.awardPowerNo1Type1;
			rewardData.rewardCount = clubLevelTemplateVO.awardPowerNo1Num1;
			RewardData rewardData2 = new RewardData();
			rewardData2.rewardId = clubLevelTemplateVO.awardPowerNo1ID2;
			rewardData2.rewardKind = clubLevelTemplateVO.awardPowerNo1Type2;
			rewardData2.rewardCount = clubLevelTemplateVO.awardPowerNo1Num2;
			RewardData rewardData3 = new RewardData();
			rewardData3.rewardId = clubLevelTemplateVO.awardPowerNo1ID3;
			rewardData3.rewardKind = clubLevelTemplateVO.awardPowerNo1Type3;
			rewardData3.rewardCount = clubLevelTemplateVO.awardPowerNo1Num3;
			powerRewards.Add(rewardData);
			powerRewards.Add(rewardData2);
			powerRewards.Add(rewardData3);
			List<RewardData> winRewards = new List<RewardData>();
			RewardData rewardData4 = new RewardData();
			rewardData4.rewardId = clubLevelTemplateVO.awardWinID1;
			rewardData4.rewardKind = clubLevelTemplateVO.awardWinType1;
			rewardData4.rewardCount = clubLevelTemplateVO.awardWinNum1;
			RewardData rewardData5 = new RewardData();
			rewardData5.rewardId = clubLevelTemplateVO.awardWinID2;
			rewardData5.rewardKind = clubLevelTemplateVO.awardWinType2;
			rewardData5.rewardCount = clubLevelTemplateVO.awardWinNum2;
			RewardData rewardData6 = new RewardData();
			rewardData6.rewardId = clubLevelTemplateVO.awardWinID3;
			rewardData6.rewardKind = clubLevelTemplateVO.awardWinType3;
			rewardData6.rewardCount = clubLevelTemplateVO.awardWinNum3;
			winRewards.Add(rewardData4);
			winRewards.Add(rewardData5);
			winRewards.Add(rewardData6);
			List<RewardData> passRewards = new List<RewardData>();
			RewardData rewardData7 = new RewardData();
			rewardData7.rewardId = clubLevelTemplateVO.awardPassID1;
			rewardData7.rewardKind = clubLevelTemplateVO.awardPassType1;
			rewardData7.rewardCount = clubLevelTemplateVO.awardPassNum1;
			RewardData rewardData8 = new RewardData();
			rewardData8.rewardId = clubLevelTemplateVO.awardPassID2;
			rewardData8.rewardKind = clubLevelTemplateVO.awardPassType2;
			rewardData8.rewardCount = clubLevelTemplateVO.awardPassNum2;
			RewardData rewardData9 = new RewardData();
			rewardData9.rewardId = clubLevelTemplateVO.awardPassID3;
			rewardData9.rewardKind = clubLevelTemplateVO.awardPassType3;
			rewardData9.rewardCount = clubLevelTemplateVO.awardPassNum3;
			passRewards.Add(rewardData7);
			passRewards.Add(rewardData8);
			passRewards.Add(rewardData9);
			rewardLists[0] = powerRewards;
			rewardLists[1] = winRewards;
			rewardLists[2] = passRewards;
			StaticDataCenter.clubLevelRewardList.Add(clubLevelTemplateVO.levelID, rewardLists);
		}
		StaticDataCenter.clubLevelRewarddataInit = true;
	}

	/// <summary>
	/// Builds the map on first use. The indexer throws KeyNotFoundException for a levelID with no
	/// row. The returned array and its lists are the cached objects.
	/// </summary>
	public static List<RewardData>[] GetOneLevelRewardData(int levelID)
	{
		if (!StaticDataCenter.clubLevelRewarddataInit)
		{
			StaticDataCenter.InitClubLevelRewardDatas();
		}
		return StaticDataCenter.clubLevelRewardList[levelID];
	}

	/// <summary>
	/// Returns a new list each call, so callers may reorder or trim it; the rows inside are still
	/// shared with the table.
	/// </summary>
	public static List<HaremTemplateVO> GetAllHaremListData()
	{
		List<HaremTemplateVO> list = new List<HaremTemplateVO>();
		HaremTemplateVO[] array = HaremTemplateVODataCenter.instance.array;
		foreach (HaremTemplateVO item in array)
		{
			list.Add(item);
		}
		return list;
	}

	/// <summary>
	/// Keeps rows on the given tab and area, then sorts them by ID ascending through subtraction.
	/// </summary>
	public static List<mineTemplateVO> GetMineDataByPageAndArea(int PageNum, int AreaId)
	{
		List<mineTemplateVO> list = new List<mineTemplateVO>();
		mineTemplateVO[] array = mineTemplateVODataCenter.instance.array;
		foreach (mineTemplateVO mineTemplateVO in array)
		{
			if (mineTemplateVO.tab == PageNum && mineTemplateVO.areaid == AreaId)
			{
				list.Add(mineTemplateVO);
			}
		}
		list.Sort(delegate(mineTemplateVO m1, mineTemplateVO m2)
		{
			return m1.ID - m2.ID;
		});
		return list;
	}

	/// <summary>
	/// Returns the highest tab number used in the area, or 0 when the area has no rows.
	/// </summary>
	public static int GetMinePageCount(int AreaId)
	{
		int maxTab = 0;
		mineTemplateVO[] array = mineTemplateVODataCenter.instance.array;
		foreach (mineTemplateVO mineTemplateVO in array)
		{
			if (mineTemplateVO.areaid == AreaId && mineTemplateVO.tab > maxTab)
			{
				maxTab = mineTemplateVO.tab;
			}
		}
		return maxTab;
	}

	public static mineTemplateVO GetMineDataByID(int mineId)
	{
		mineTemplateVO[] array = mineTemplateVODataCenter.instance.array;
		foreach (mineTemplateVO mineTemplateVO in array)
		{
			if (mineTemplateVO.ID == mineId)
			{
				return mineTemplateVO;
			}
		}
		return null;
	}

	public static produceTemplateVO GetProduceDataByID(int hId)
	{
		produceTemplateVO[] array = produceTemplateVODataCenter.instance.array;
		foreach (produceTemplateVO produceTemplateVO in array)
		{
			if (produceTemplateVO.ID == hId)
			{
				return produceTemplateVO;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the first row in array order for the area, or null if none.
	/// </summary>
	public static mineTemplateVO GetTemplateVOByAreaId(int areaId, bool must = true)
	{
		mineTemplateVO[] array = mineTemplateVODataCenter.instance.array;
		foreach (mineTemplateVO mineTemplateVO in array)
		{
			if (mineTemplateVO.areaid == areaId)
			{
				return mineTemplateVO;
			}
		}
		return null;
	}

	/// <summary>
	/// Collects every exchange row whose activityId matches, in array order, into a new list.
	/// </summary>
	public static List<ActivityExchangeTemplateVO> GetExchangeTemplateVOListBy2Id(int aId)
	{
		List<ActivityExchangeTemplateVO> list = new List<ActivityExchangeTemplateVO>();
		ActivityExchangeTemplateVO[] array = ActivityExchangeTemplateVODataCenter.instance.array;
		foreach (ActivityExchangeTemplateVO activityExchangeTemplateVO in array)
		{
			if (activityExchangeTemplateVO.activityId == aId)
			{
				list.Add(activityExchangeTemplateVO);
			}
		}
		return list;
	}

	/// <summary>
	/// Walks VIP IDs upward from viplv + 1 while each one exists and returns the first with a
	/// nonzero iconId. The first missing ID ends the search with null. Example: for viplv 3, if VIP
	/// 4 has iconId 0 and VIP 5 has iconId 7, VIP 5 is returned.
	/// </summary>
	public static VipTemplateVO GetNextVipWithIcon(int viplv)
	{
		VipTemplateVO result = null;
		for (int i = viplv + 1; VipTemplateVODataCenter.CheckHasID(i); i++)
		{
			result = VipTemplateVODataCenter.GetTemplateVO(i, true);
			if (result.iconId != 0)
			{
				return result;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the first row in array order whose vipLv is above viplv and whose mammon is larger
	/// than that of viplv's row. Returns null when the lookup for viplv gives null or no row
	/// qualifies. Array order, not vipLv order, decides which higher row comes back.
	/// </summary>
	public static VipPrivilegeTemplateVO DiamondCloneMachineNextVipMoreCount(int viplv)
	{
		VipPrivilegeTemplateVO templateVO = VipPrivilegeTemplateVODataCenter.GetTemplateVO(viplv, true);
		if (templateVO == null)
		{
			return null;
		}
		for (int i = 0; i < VipPrivilegeTemplateVODataCenter.instance.array.Length; i++)
		{
			if (VipPrivilegeTemplateVODataCenter.instance.array[i].vipLv > viplv && VipPrivilegeTemplateVODataCenter.instance.array[i].mammon > templateVO.mammon)
			{
				return VipPrivilegeTemplateVODataCenter.instance.array[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Wave IDs keyed by levelID, not chapter, for every non-nightmare wave; filled by InitDataMap.
	/// </summary>
	private static Dictionary<int, List<int>> battleNormalWaveInEachChapterDic = new Dictionary<int, List<int>>();

	/// <summary>
	/// Elite wave IDs keyed by chapter.
	/// </summary>
	private static Dictionary<int, List<int>> battleSpecialWaveInEachChapterDic = new Dictionary<int, List<int>>();

	/// <summary>
	/// Nightmare wave IDs keyed by chapter.
	/// </summary>
	private static Dictionary<int, List<int>> battleNightmareWaveInEachChapterDic = new Dictionary<int, List<int>>();

	/// <summary>
	/// The card table whose weights InitDataMap rewrote as cumulative bounds; null until cards are
	/// loaded.
	/// </summary>
	private static CardTemplateVODataCenter cardDC = null;

	/// <summary>
	/// Sum of all card weights and the exclusive upper bound of the card draw. A nonzero value also
	/// makes InitDataMap skip the card case.
	/// </summary>
	private static int cardRangeWeightTotal = 0;

	private static BattleTowerTemplateVODataCenter battleTowerData = null;

	/// <summary>
	/// One lookup merged from the four image tables, keyed by imageID.
	/// </summary>
	private static Dictionary<int, ImageResData> iconTemplateDic = new Dictionary<int, ImageResData>();

	/// <summary>
	/// Set at the end of InitDataMap; nothing here resets it.
	/// </summary>
	public static bool inited = false;

	private static Dictionary<int, List<ItemLibraryTemplateVO>> itemLibraryTempDict = new Dictionary<int, List<ItemLibraryTemplateVO>>();

	private static List<GMTemplateVO> gmTempList = new List<GMTemplateVO>();

	/// <summary>
	/// Cached reciprocals; 0 means not yet computed.
	/// </summary>
	public static float _chanceFactor = 0f;

	public static float _frameFactor = 0f;

	public static float _timeFactor = 0f;

	private static constantTemplateVO _constVO;

	private static ClubConstantTemplateVO _clubConstVO;

	/// <summary>
	/// Both sizes are cached from the constant row, with 0 as the not-loaded marker.
	/// </summary>
	private static int _maxFormationSize = 0;

	private static int _pvpBattleHeroSize = 0;

	/// <summary>
	/// Guards InitClubLevelRewardDatas; it is public, so resetting it without clearing
	/// clubLevelRewardList would make the rebuild's Add calls throw on duplicate keys.
	/// </summary>
	public static bool clubLevelRewarddataInit = false;

	public static Dictionary<int, List<RewardData>[]> clubLevelRewardList = new Dictionary<int, List<RewardData>[]>();
}
