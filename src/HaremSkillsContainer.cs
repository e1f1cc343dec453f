/*
 * Sizes and animates two stacked skill lists for a harem entry. The own rows cover slots the
 * player's level has unlocked; the common rows cover every configured slot. SetOwnAttributesList
 * fills five own rows and five common rows and grows the background by one row height per shown
 * own row. It also places allskillBtn by the number of configured slots and recomputes
 * ownHightPos. The up and down handlers hide the pressed button and tween one list. A coroutine
 * then waits for that tween, lowers the other list and shows the opposite button. ResetPos snaps
 * both lists to their high positions and hides both buttons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class HaremSkillsContainer : MonoBehaviour
{
    public UISprite bgsprite;
    public TweenPosition ownTween;
    public TweenPosition commonTween;
    public UIEventListener ownskillBtn;
    public UIEventListener allskillBtn;

    public Vector3 ownHightPos = new Vector3();
    public Vector3 ownLowPos = new Vector3();
    public List<SingleOwnSkill> ownSkillList = new List<SingleOwnSkill>();


    public Vector3 comHightPos = new Vector3();
    public Vector3 comLowPos = new Vector3();
    public List<SingleCommondSkill> commonSkillList = new List<SingleCommondSkill>(); 


    private HaremConstantTemplateVO constantHarem;
    /// <summary>
    /// Null until the first SetOwnAttributesList call, which stores the inspector value of
    /// ownHightPos here.
    /// </summary>
    private Vector3? ownBaseHightPos;
    /// <summary>
    /// Background height when no own rows are shown; each shown row adds eachskillHeight.
    /// </summary>
    private int orignalbgHeight = 44;



    private int eachskillHeight = 56;



    public void ResetPos()
    {
        ownTween.transform.localPosition = ownHightPos;
        commonTween.transform.localPosition = comHightPos;

        ownskillBtn.gameObject.SetActive(false);
        allskillBtn.gameObject.SetActive(false);
    }


    public void RefreshOwnAttributesList(SingleHaremData shd)
    {
        SetOwnAttributesList(shd);
    }

    /// <summary>
    /// Both row lists are indexed from 0 to 4, so each needs at least five entries.
    /// </summary>
    public void SetOwnAttributesList(SingleHaremData shd)
    {

        if (constantHarem == null)
        {
            constantHarem = HaremConstantTemplateVODataCenter.instance.array[0];
        }

        HaremTemplateVO haremdata = shd.haremdata;

        // With three own rows shown, the height is 44 + 3 × 56 = 212.
        int totalHeight = orignalbgHeight;

        if (SetViewInfo(0, shd, haremdata.unlockLevel1, haremdata.skillType1))
        {
            totalHeight += eachskillHeight;
        }
        if (SetViewInfo(1, shd, haremdata.unlockLevel2, haremdata.skillType2))
        {
            totalHeight += eachskillHeight;
        }
        if (SetViewInfo(2, shd, haremdata.unlockLevel3, haremdata.skillType3))
        {
            totalHeight += eachskillHeight;
        }
        if (SetViewInfo(3, shd, haremdata.unlockLevel4, haremdata.skillType4))
        {
            totalHeight += eachskillHeight;
        }
        if (SetViewInfo(4, shd, haremdata.unlockLevel5, haremdata.skillType5))
        {
            totalHeight += eachskillHeight;
        }

        // 这一行处理的是 拥有属性加成是 0 的情况下改如何设置
        if (totalHeight == orignalbgHeight)
        {
            // 44 + 20 = 64, which matches the 64 subtracted below, so with no own rows ownHightPos
            // stays at its base value.
            totalHeight += 20;
        }

        //是不是还有其他为解锁通用属性
        for (int i = 0; i < 5; i++)
        {
            commonSkillList[i].setViewInfo(shd, i +1);
        }

        // Counts configured slots whatever the player's level, unlike the own rows above.
        int unlockNum = 0;
        if (haremdata.skillType1 > 0)
        {
            unlockNum++;
        }
        if (haremdata.skillType2 > 0)
        {
            unlockNum++;
        }
        if (haremdata.skillType3 > 0)
        {
            unlockNum++;
        }
        if (haremdata.skillType4 > 0)
        {
            unlockNum++;
        }
        if (haremdata.skillType5 > 0)
        {
            unlockNum++;
        }

        // Three configured slots give y = -15 - 225 = -240.
        allskillBtn.transform.localPosition = new Vector3(0f, -15 -  75*unlockNum, 0);

        bgsprite.SetDimensions(bgsprite.width, totalHeight);

        // Raises the own list's high position by totalHeight - 64. This adds to the value it had
        // before the first call, so repeated calls give the same result.
        if (ownBaseHightPos == null)
        {
            ownBaseHightPos = ownHightPos;
        }
        // A height of 212 raises y by 148. The two-argument constructor sets z to 0.
        ownHightPos = new Vector3(ownBaseHightPos.Value.x, ownBaseHightPos.Value.y + totalHeight - 64);
    }

    /// <summary>
    /// Shows the own row when the player's level reaches unlockLevel and the slot's type is above
    /// 0. The return value tells the caller whether to add a row's height.
    /// </summary>
    private bool SetViewInfo(int index, SingleHaremData shd, int unlockLevel, int skillType)
    {
        SingleOwnSkill sos = ownSkillList[index];
        if (unlockLevel <= RoleDataCenter.roleInfoData.roleInfoBean.lv && skillType > 0)
        {
            sos.setViewInfo(shd, index + 1);
            sos.gameObject.SetActive(true);
            return true;
        }
        else
        {
            sos.gameObject.SetActive(false);
            return false;
        }
    }



    /// <summary>
    /// Lowers the own list, then shows ownskillBtn once that tween's duration has passed.
    /// </summary>
    IEnumerator FirstAnimation()
    {
        PlayOwnTween(false);
        yield return new WaitForSeconds(ownTween.duration);
        ownskillBtn.gameObject.SetActive(true);
    }


    private void UpBtnHander(GameObject go)
    {
        PlayCommondTween(true);
        go.SetActive(false);

        // Waits for the common list to finish rising before lowering the own list.
        StartCoroutine(playcommondAni(commonTween.duration));
    }

    IEnumerator playcommondAni(float t)
    {
        yield return new WaitForSeconds(t);
        PlayOwnTween(false);
        yield return new WaitForSeconds(ownTween.duration);
        ownskillBtn.gameObject.SetActive(true);
    }

    IEnumerator playownAni(float t)
    {
        yield return new WaitForSeconds(t);
        PlayCommondTween(false);
        yield return new WaitForSeconds(commonTween.duration);
        allskillBtn.gameObject.SetActive(true);
    }



    private void DownBtnHander(GameObject go)
    {
        PlayOwnTween(true);
        go.SetActive(false);

        // Waits for the own list to finish rising before lowering the common list.
        StartCoroutine(playownAni(ownTween.duration));
    }



    /// <summary>
    /// ResetToBeginning makes the tween restart from the newly set start point even after an
    /// earlier play. ownHightPos is read here, so the tween uses the value SetOwnAttributesList set
    /// last.
    /// </summary>
    private void PlayOwnTween(bool isup)
    {
        if (isup)
        {
            ownTween.from = ownLowPos;
            ownTween.to = ownHightPos;
            ownTween.ResetToBeginning();
            ownTween.PlayForward();
        }
        else
        {
            ownTween.from = ownHightPos;
            ownTween.to = ownLowPos;
            ownTween.ResetToBeginning();
            ownTween.PlayForward();
        }
    }

    private void PlayCommondTween(bool isup)
    {
        if (isup)
        {
            commonTween.from = comLowPos;
            commonTween.to = comHightPos;
            commonTween.ResetToBeginning();
            commonTween.PlayForward();
        }
        else
        {
            commonTween.from = comHightPos;
            commonTween.to = comLowPos;
            commonTween.ResetToBeginning();
            commonTween.PlayForward();
        }
    }
}
