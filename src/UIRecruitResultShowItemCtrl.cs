using UnityEngine;
using System.Collections.Generic;

public class UIRecruitResultShowItemCtrl : MonoBehaviour {
	const int topRecruitShowGrade = 4;
	public UIRecruitResultShowHeroCtrl showHeroCtrl;
	public List<UIRecruitPreviewItem> gridItemList;
	public float itemTimeGap = 0.1f;
	public float animaDuration = 0.2f;
    VoidDelegate playEndCallback;
    /// <summary>
    /// Stays -1 until Show runs; Update only animates while it lies in [0, itemDataList.Count), so
    /// setting it to Count (after the last item or via OnClick) stops all further updates.
    /// </summary>
    int curItemIndex = -1;
    List<RecruitHeroInfo> itemDataList;
	bool isWaitShowingHero;
	float animaTimer;
	float itemGapTimer;
    bool isInited;
    Vector3 firstItemPos;
    bool isEffectPlayed;

    /// <summary>
    /// Caches the first grid slot's position once, so that Show can restore it after a single
    /// result has been moved to the centre.
    /// </summary>
    public void Init() {
        if (isInited) {
            return;
        }
        isInited = true;
        firstItemPos = gridItemList[0].transform.localPosition;
    }

	void Update() {
        if (curItemIndex < 0 || curItemIndex >= itemDataList.Count) {
            return;
        }
		if (isWaitShowingHero) {
            return;
		}
        // After an item has fully grown, the next one starts only after itemTimeGap of unscaled
        // time; with the defaults each item takes 0.2s to grow plus a 0.1s gap.
        if (animaTimer >= animaDuration) {
            itemGapTimer += Time.unscaledDeltaTime;
            if (itemGapTimer >= itemTimeGap) {
                curItemIndex++;
                if (curItemIndex == itemDataList.Count) {
                    if (playEndCallback != null) {
                        playEndCallback();
                    } else {
                        Debug.Log("Show item finished");
                    }
                } else {
                    ShowAItem();
                }
                isEffectPlayed = false;
            }
            return;
        }
        // Each step is capped at 0.04s so a frame hitch cannot skip most of the grow; a 0.1s frame
        // adds only 0.04.
        animaTimer += Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime;
        var item = gridItemList[curItemIndex];
        float scale = 1;
        // Scale rises linearly from 0 to 1; once the timer reaches the duration, scale holds at 1
        // and the back effect plays only once per item, because isEffectPlayed is reset when the
        // index advances.
        if (animaTimer < animaDuration) {
            scale = animaTimer / animaDuration;
        } else if (!isEffectPlayed) {
            item.PlayBackEffect();
            isEffectPlayed = true;
        }
        item.transform.localScale = new Vector3(scale, scale, scale);
	}

    /// <summary>
    /// 播放展示动画
    /// </summary>
    /// <param name="infoList">展示的数据</param>
    public void Show(List<RecruitHeroInfo> infoList, VoidDelegate endCallback) {
        Init();
        showHeroCtrl.gameObject.SetActive(false);
        gameObject.SetActive(true);
        playEndCallback = endCallback;
        itemDataList = infoList;
        curItemIndex = 0;
        // infoList must not be longer than gridItemList, since items beyond gridItemList would
        // fail when Update indexes gridItemList by curItemIndex.
        for (int i = 0; i < gridItemList.Count; i++) {
            UIRecruitPreviewItem item = gridItemList[i];
            item.transform.localScale = Vector3.zero;
            item.backEffect.Stop(false);
            item.PlaySpacial(false);
            if (i < infoList.Count) {
                item.SetData(itemDataList[i]);
			}
        }
		// A lone result is centred at the origin; otherwise the first slot goes back to its cached
		// position.
		gridItemList[0].transform.localPosition = infoList.Count == 1 ? Vector3.zero : firstItemPos;
        ShowAItem();
	}

	public void Hide() {
		gameObject.SetActive(false);
	}

    /// <summary>
    /// 播放单个道具的动画
    /// </summary>
    void ShowAItem() {
        animaTimer = 0;
        itemGapTimer = 0;
        RecruitHeroInfo info = itemDataList[curItemIndex];
        // A hero with star 5 or higher, or a new one, pauses the grid: it is hidden and handed to
        // showHeroCtrl, whose callback OnAHeroShowFinished resumes this item's grow from timer 0.
        if (RecruitDataCenter.IsHero(info.isFragment) || info.isFragment == 0) {
            HeroTemplateVO vo = HeroTemplateVODataCenter.GetTemplateVO(info.heroId, true);
            if (vo != null) {
                if (vo.star >= 5 || info.isNew == 1) {
                    isWaitShowingHero = true;
                    gameObject.SetActive(false);
                    showHeroCtrl.Show(info, OnAHeroShowFinished);
                    return;
                }
			}
        }
		isWaitShowingHero = false;
    }

    public void OnAHeroShowFinished() {
		gameObject.SetActive(true);
		isWaitShowingHero = false;
		showHeroCtrl.Hide();
	}

	public void OnClick() {
        // A click after playback has ended does nothing; otherwise every shown item snaps to full
        // size and the end callback runs here, not in Update.
        if (curItemIndex == itemDataList.Count) {
            return;
        }
        for (int i = 0; i < itemDataList.Count; i++) {
            gridItemList[i].transform.localScale = Vector3.one;
            gridItemList[i].transform.localRotation = Quaternion.identity;
        }
        curItemIndex = itemDataList.Count;
        if (playEndCallback != null) {
            playEndCallback();
        }
	}
}
