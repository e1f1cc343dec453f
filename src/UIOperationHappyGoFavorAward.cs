/*
 * Places favor reward boxes along a bar at fractions of the maximum favor value and sizes a fill
 * sprite for the current value. Boxes without reward data stay hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIOperationHappyGoFavorAward : MonoBehaviour
{
    public List<UIOperationHappyGoFavorBox> boxScoreList;

    public UISprite expSprit;

    public UISprite spriteForWidth;

    public void RefreshScoreBox()
    {
        List<ActivityItemBean> scoreBoxInfoList = HappyGoDataCenter.GetFavorRewardDataList();
        int currryScore = HappyGoDataCenter.GetMyFavorValue();

        // When there are more rewards than box slots, nothing is updated.
        if (scoreBoxInfoList.Count > boxScoreList.Count)
        {
            return;
        }
        List<float> scorePositionList = new List<float>();
        float maxWidth = spriteForWidth.localSize.x;

        for (int i = 0; i < scoreBoxInfoList.Count; ++i)
        {
            // The position is the box's favor value over the maximum; for example, 50 of 200 on a
            // 400-wide bar puts the box at x 100.
            float scorePosition =(float) HappyGoDataCenter.GetFavorValue(scoreBoxInfoList[i]) / HappyGoDataCenter.GetMaxFavorValue();
            scorePositionList.Add(scorePosition);
        }
        foreach (UIOperationHappyGoFavorBox item in boxScoreList)
        {
            item.gameObject.SetActive(false);
        }
        for (int i = 0; i < scoreBoxInfoList.Count; ++i)
        {
            boxScoreList[i].SetInfo(scoreBoxInfoList[i]);
            float localX = maxWidth * scorePositionList[i];
            boxScoreList[i].transform.localPosition = new Vector3(localX, 0, 0);
        }

        expSprit.gameObject.SetActive(currryScore>0);
        int expWidth = (int)((currryScore / HappyGoDataCenter.GetMaxFavorValue()) * spriteForWidth.width);
        // The fill width never exceeds the bar's width.
        expSprit.width = expWidth >= spriteForWidth.width ? spriteForWidth.width : expWidth;
    }
}
