/*
 * Renders one row of the all-stars reward list. SetInfo takes a StarAwardInfo built by
 * FbAllStarAwardPanel and gathers up to four gift slots from the row's BattleStarRewardTemplateVO.
 * It then sets the row to one of three states: not yet reached, reached but unclaimed, or claimed.
 * Gray and Normal tint every child sprite, and because grid rows are reused, SetInfo resets with
 * Normal before it may gray the row again. OnObtainClick writes this row's template ID into the
 * parent panel's shared ids list and sends the claim request; the panel uses that list to mark
 * rows obtained when the reply arrives.
 */
using System.Collections.Generic;
using UnityEngine;

public class FbAllStarAwardCtrl : UISuperGridItemCtrl
{
    /// <summary>
    /// Reward slot views, filled in order from the gift list; slots past the number of gifts are
    /// hidden, so no more than awards.Length gifts can show.
    /// </summary>
    public AwardCtrl[] awards;
    public GameObject awardPrefab;

    public UISprite left_lv;
    public UISprite left_lan;
    public UISprite left_zi;
    public UILabel lblLv;
    public UILabel lblLan;
    public UILabel lblZi;

    public UILabel prograss;
    public GameObject reach;
    public GameObject complete;

    public GameObject getBtn;
    [HideInInspector]
    public FbAllStarAwardPanel.StarAwardInfo awardInfo;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // awardInfo is kept after SetInfo so OnObtainClick can read the template ID later; the
        // as-cast yields null if the grid item carries another data type.
        awardInfo = data.mDataBase as FbAllStarAwardPanel.StarAwardInfo;

        BattleStarRewardTemplateVO bsData = awardInfo.temp;

        // The return comes before any view is touched, so a row without a template keeps whatever
        // its previous SetInfo drew.
        if (bsData == null)
        {
            Debug.LogError("bsData == null index:" + awardInfo.index);
            return;
        }

        //奖励
        List<RewardData> rewardDataList = new List<RewardData>();

        // A gift slot counts only when its type is non-zero, and its ID and count are copied with
        // it; gift types 5, 0, 7, 0 give a two-entry list that fills awards[0] and awards[1].
        if (bsData.starGiftType1 != 0)
        {
            RewardData reward = new RewardData();

            reward.rewardKind = bsData.starGiftType1;
            reward.rewardId = bsData.starGiftID1;
            reward.rewardCount = bsData.starGiftNum1;

            rewardDataList.Add(reward);
        }

        if (bsData.starGiftType2 != 0)
        {
            RewardData reward = new RewardData();

            reward.rewardKind = bsData.starGiftType2;
            reward.rewardId = bsData.starGiftID2;
            reward.rewardCount = bsData.starGiftNum2;

            rewardDataList.Add(reward);
        }

        if (bsData.starGiftType3 != 0)
        {
            RewardData reward = new RewardData();

            reward.rewardKind = bsData.starGiftType3;
            reward.rewardId = bsData.starGiftID3;
            reward.rewardCount = bsData.starGiftNum3;

            rewardDataList.Add(reward);
        }

        if (bsData.starGiftType4 != 0)
        {
            RewardData reward = new RewardData();

            reward.rewardKind = bsData.starGiftType4;
            reward.rewardId = bsData.starGiftID4;
            reward.rewardCount = bsData.starGiftNum4;

            rewardDataList.Add(reward);
        }

        //个数
        lblZi.depth = lblLv.depth = lblLan.depth = awardInfo.index + 1;
        // All three badge labels carry the same star threshold because only one badge sprite is
        // shown for each state.
        lblZi.text = lblLv.text = lblLan.text = bsData.chapterGiftSet1.ToString();
        // The button starts hidden and is shown again only in the reached-but-unclaimed branch.
        if (getBtn != null)
        {
            getBtn.SetActive(false);
        }
        // Clears any gray left from the row's previous use; only the claimed branch grays it
        // again.
        Normal();
        // A row is reached when the total stars meet its threshold: with a threshold of 30, a
        // total of 30 makes it claimable, while 29 falls to the progress branch.
        if (awardInfo.curStarNum >= bsData.chapterGiftSet1)
        {
            if (awardInfo.obtained)
            {
                left_zi.gameObject.SetActive(false);
                left_lv.gameObject.SetActive(false);
                left_lan.gameObject.SetActive(true);
                
                reach.SetActive(false);
                complete.SetActive(true);

                prograss.gameObject.SetActive(false);
                //可领取，并且已经领取
                Gray();

            }
            else
            {
                left_zi.gameObject.SetActive(false);
                left_lv.gameObject.SetActive(true);
                left_lan.gameObject.SetActive(false);
                reach.SetActive(true);
                complete.SetActive(false);

                prograss.gameObject.SetActive(false);
                //可领取，且尚未领取
                if (getBtn != null)
                {
                    getBtn.SetActive(true);
                }

            }
        }
        else
        {
            left_zi.gameObject.SetActive(true);
            left_lv.gameObject.SetActive(false);
            left_lan.gameObject.SetActive(false);

            reach.SetActive(false);
            complete.SetActive(false);

            prograss.gameObject.SetActive(true);

            //不可领取
        }


        for (int i = 0; i < awards.Length; i++)
        {
            if (i >= rewardDataList.Count)
            {
                awards[i].gameObject.SetActive(false);
            }
            else
            {
                // Reactivates slots that an earlier SetInfo with fewer gifts had hidden.
                if (!awards[i].gameObject.activeSelf)
                {
                    awards[i].gameObject.SetActive(true);
                }
                awards[i].SetRewardData(rewardDataList[i]);
            }

            // Effect flags are matched by slot index, whether or not the slot holds a reward; a
            // flag of 1 plays the slot's UIParticleEffect, any other value stops it, and slots
            // past Effect.Length keep their current effect state.
            if (bsData.Effect != null && bsData.Effect.Length > i)
            {
                UIParticleEffect pe = awards[i].GetComponent<UIParticleEffect>();
                if (bsData.Effect[i] == 1)
                {
                    pe.Play();
                }
                else
                {
                   pe.Stop();
                }
            }
        }
        // Rows 0 and 1 put a guide mount point on their get button with different ids; an existing
        // component is reused when the row is set again.
        if(awardInfo.index ==0 )
        {
            GuideMountPointCtrl guidePoint = getBtn.gameObject.GetComponent<GuideMountPointCtrl>();
            if (guidePoint == null)
            {
                guidePoint = getBtn.gameObject.AddComponent<GuideMountPointCtrl>();
            }
            guidePoint.bindOjbect = getBtn.gameObject;
            guidePoint.updatePointerPos = true;              // 更新指针位置
            // Places the mount point on the bound button at once, before any pointer update.
            guidePoint.transform.position = guidePoint.bindOjbect.transform.position;
            guidePoint.id = 10014;
        }
        if (awardInfo.index == 1)
        {
            GuideMountPointCtrl guidePoint = getBtn.gameObject.GetComponent<GuideMountPointCtrl>();
            if (guidePoint == null)
            {
                guidePoint = getBtn.gameObject.AddComponent<GuideMountPointCtrl>();
            }
            guidePoint.bindOjbect = getBtn.gameObject;
            guidePoint.updatePointerPos = true;              // 更新指针位置
            guidePoint.transform.position = guidePoint.bindOjbect.transform.position;
            guidePoint.id = 10099;
        }
    }


    //把UI置灰
    public void Gray()
    {
        // Passing true includes inactive children, so hidden badges are grayed too and stay gray
        // if they are shown before Normal runs.
        UIBasicSprite[] all = transform.GetComponentsInChildren<UIBasicSprite>(true);
        for (int i = 0; i < all.Length; i++)
        {
            all[i].gray = true;
        }
    }

    public void Normal()
    {
        // Undoes Gray over the same set of sprites, inactive ones included.
        UIBasicSprite[] all = transform.GetComponentsInChildren<UIBasicSprite>(true);
        for (int i = 0; i < all.Length; i++)
        {
            all[i].gray = false;
        }
    }

    public void OnObtainClick(object obj)
    {
        if (awardInfo == null)
        {
            return;
        }
        // A single row claims only its own template ID, through the panel's ids that its reply
        // marks.
        List<int> ids = GetComponentInParent<FbAllStarAwardPanel>().ids;
        // Clearing first makes the panel's ObtainAward mark only this row, not IDs left from an
        // earlier one-key claim.
        ids.Clear();
        ids.Add(awardInfo.temp.ID);

        WarCGMessage.CG_Get_War_Star_Reward(ids, true);
    }

    /// <summary>
    /// Shows the complete marker and hides progress, but leaves gray tint and the get button as
    /// they are; the next SetInfo overwrites all of this.
    /// </summary>
    public void SetComplete()
    {
        left_zi.gameObject.SetActive(true);
        left_lv.gameObject.SetActive(false);
        left_lan.gameObject.SetActive(false);

        reach.SetActive(false);
        complete.SetActive(true);

        prograss.gameObject.SetActive(false);
    }
}
