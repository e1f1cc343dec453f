/*
 * Loading screen driven through static methods on the single instance that Awake registers. Show
 * resets progress and, when asked, picks a weighted-random tip and advert texture. Update moves
 * the shown percent one unit per frame toward the target set by UpdateLoadingPercent or
 * ShowDownload. Hide resets the state and releases the textures. Methods that check instance do
 * nothing before Awake has run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UILoadingPanel : MonoBehaviour
{
    public GameObject bg;
    public UISlider progressBar;
    public UILabel labelTip;
    public UILabel labelNotice;

    public UITextureCtrl tipTexture;
    public UITextureCtrl adTexture;

    /// <summary>
    /// Percent values run from 0 to 100. progressBar.value expects 0 to 1, so every write
    /// multiplies by 0.01.
    /// </summary>
    private static float curPercent = 0;
    private static float targetPercent;
    private static float downloadSize;

    private static bool showProgress;
    private static bool showTexture;
    private static bool showDownload;

    private static List<LoadingShowTemplateVO> loadingShowList;

    private static UILoadingPanel instance;

    void Awake()
    {
        instance = this;

        // The panel starts hidden, and Show or ShowDownload activates it.
        gameObject.SetActive(false);
        progressBar.gameObject.SetActive(true);
        labelTip.gameObject.SetActive(true);
        labelNotice.gameObject.SetActive(false);
    }

    public static void Show(bool showTex)
    {
        if (instance == null)
        {
            return;
        }

        showProgress = true;
        showTexture = showTex;

        // Both values are reset so Update does not animate from the previous load's position.
        curPercent = targetPercent = 0;
        instance.gameObject.SetActive(true);

        if (showTexture)
        {
            instance.bg.SetActive(true);
            instance.tipTexture.gameObject.SetActive(true);
            instance.adTexture.gameObject.SetActive(true);
            instance.LoadTexture();
        }
        else
        {
            instance.bg.SetActive(false);
            instance.tipTexture.gameObject.SetActive(false);
            instance.adTexture.gameObject.SetActive(false);
        }
    }

    public static void Hide()
    {
        if (instance == null)
        {
            return;
        }
        showProgress = false;
        showTexture = false;
        curPercent = 0;
        instance.gameObject.SetActive(false);

        instance.tipTexture.ReleaseTexture();
        instance.adTexture.ReleaseTexture();
    }

    void Update()
    {

        if (showProgress && curPercent < targetPercent)
        {
            // The bar moves one unit per frame, so reaching a target of 60 from 0 takes 60 frames.
            // Values above 99 snap to 100. For example, a fractional 98.5 becomes 99.5 and then
            // 100.
            curPercent++;
            if (curPercent > 99)
            {
                curPercent = 100;
            }

            progressBar.value = curPercent * 0.01f;
        }


    }

    public static void SetLoadingPercent(float cur)
    {
        // The cur argument is ignored, and both values go back to 0.
        curPercent = targetPercent = 0;
    }

    public static void UpdateLoadingPercent(float from, float to)
    {
        if (instance == null)
        {
            return;
        }
        targetPercent = to;

        // Progress only moves forward. curPercent jumps up to from when it is behind, but is never
        // lowered.
        if (curPercent < from)
            curPercent = from;

        instance.progressBar.value = curPercent * 0.01f;
    }

    public static void ShowDownload(int cur, int total)
    {
        if (instance == null)
        {
            return;
        }

        downloadSize = total;
        // A total of zero or less skips the update, which also avoids dividing by zero below.
        showDownload = total > 0;
        if (showDownload)
        {
            if (!instance.gameObject.activeSelf)
            {
                instance.gameObject.SetActive(true);
            }
            // Chunk cur of total maps to the percent range cur/total to (cur+1)/total. For
            // example, cur 2 of total 5 gives 40 to 60.
            UpdateLoadingPercent(100.0f * cur / downloadSize, (100.0f * (cur + 1)) / downloadSize);
        }
    }

    public static void HideDownload()
    {
        showDownload = false;
    }

    public static void SetText(string tip, string notice = null)
    {
        if (instance == null)
        {
            return;
        }
        instance.labelTip.text = tip;
        // Only null hides the notice; an empty string shows an empty label.
        if (notice == null)
        {
            instance.labelNotice.gameObject.SetActive(false);
        }
        else
        {
            instance.labelNotice.gameObject.SetActive(true);
            instance.labelNotice.text = notice;
        }
    }
    private void LoadTexture()
    {
        if (loadingShowList == null)
        {
            // The list is created once with the template count as capacity, and is cleared and
            // reused on later calls.
            loadingShowList = new List<LoadingShowTemplateVO>(LoadingShowTemplateVODataCenter.instance.array.Length);
        }
        else
        {
            loadingShowList.Clear();
        }
        int lv = RoleDataCenter.roleInfoData.roleInfoBean.lv;
        int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        int signInDays = SignInLogic.GetSignInDays(1);
        int hasFirstCharge = ChargeDataCenter.GetFirstChargeStatus() == 0 ? 1 : 0;
        int waveID = RoleDataCenter.roleInfoData.roleWarBean.maxWave;
        int totalWeight = 0;
        int passCondition = 0;

        bool enterLast = Main.prevState == GameState.GS_BATTLE_PVE || Main.prevState == GameState.GS_LEVELMAP;

        // These wave IDs force one fixed template, chosen by whether the previous state was a PVE
        // battle or the level map. AddOne adds nothing and returns 0 when the id has no template,
        // and in that case the table scan below still runs.
        switch (Main.waveID)
        {
            case 100001:
                totalWeight += AddOne(enterLast ? 2 : 1);
                break;
            case 10101:
                totalWeight += AddOne(enterLast ? 4 : 3);
                break;
            case 10102:
                totalWeight += AddOne(enterLast ? 6 : 5);
                break;
            case 10103:
                totalWeight += AddOne(enterLast ? 0 : 7);
                break;
        }

        if (loadingShowList.Count <= 0)
        {
            foreach (LoadingShowTemplateVO loadingVO in LoadingShowTemplateVODataCenter.instance.array)
            {
                passCondition = 0;

                // A template qualifies when WaveMin is non-negative and the player's max wave lies
                // between WaveMin and WaveMax inclusive.
                if (loadingVO.WaveMin >= 0 && loadingVO.WaveMin <= waveID && waveID <= loadingVO.WaveMax)
                {
                    ++passCondition;
                }
                if (passCondition > 0)
                {
                    loadingShowList.Add(loadingVO);
                    totalWeight += loadingVO.weight;
                }
            }
        }

        LoadingShowTemplateVO chosen = null;
        // A single entry is taken without rolling, whatever its weight.
        if (loadingShowList.Count == 1)
        {
            chosen = loadingShowList[0];
        }
        else
        {
            // Random.Range with int bounds excludes the maximum, so rand runs from 1 to
            // totalWeight. For example, with weights 3 and 5 (total 8), rolls 1-3 pick the first
            // and rolls 4-8 pick the second.
            int rand = UnityEngine.Random.Range(1, totalWeight + 1);
            totalWeight = 0;
            for (int i = 0; i < loadingShowList.Count; ++i)
            {
                chosen = loadingShowList[i];
                if (totalWeight + 1 <= rand && rand <= totalWeight + chosen.weight)
                {
                    break;
                }
                totalWeight += chosen.weight;
                chosen = null;
            }
        }

        // This is reached when the list is empty or the weights sum to zero.
        if (chosen == null)
        {
            Debug.LogError("No loading show found, It should not happen!");
            return;
        }

        LoadingTipsTemplateVO tips = LoadingTipsTemplateVODataCenter.GetTemplateVO(chosen.tipID, true);
        if (tips != null)
        {
            labelTip.text = StormLocalization.Get(tips.desID);
            if (tipTexture != null)
            {
                // A non-positive textureID releases the tip texture instead of keeping the old
                // one.
                if (tips.textureID > 0)
                {
                    tipTexture.SetTexture(tips.textureID);
                }
                else
                {
                    tipTexture.ReleaseTexture();
                }
            }
        }

        if (adTexture != null)
        {
            adTexture.SetTexture(chosen.advertisingID);
        }
    }

    private int AddOne(int id)
    {
        LoadingShowTemplateVO show = LoadingShowTemplateVODataCenter.GetTemplateVO(id, true);
        if (show != null)
        {
            loadingShowList.Add(show);
            return show.weight;
        }
        return 0;
    }
}
