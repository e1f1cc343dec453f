/*
 * Decides which HeroAttributeChangingAnimation plays each stat change. A call that moves the text,
 * right after another call that also moved it, plays on a pooled copy so the two can overlap.
 * Other calls reuse the main instance, whose Play restarts it.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroAttributeChangingMgr : MonoBehaviour
{
    public HeroAttributeChangingAnimation attrChangeAni;
    public Transform attrsParent;
    private List<HeroAttributeChangingAnimation> cloneObjs;

    bool lastIsPlay = false;  //前一次播放心动效动画了吗
    
    public void  Play(int attack, int hp, int phyDef, int tdAttack, bool tweenPos = true)
    {
        // Example: three calls with tweenPos true, true, false play on the main, a copy, then the
        // main again.
        if (!tweenPos || !lastIsPlay)
        {
            attrChangeAni.Play(attack, hp, phyDef, tdAttack, tweenPos);
        }
        else
        {
            HeroAttributeChangingAnimation attri = GetOneObjNotPlay();
            if (attri != null)
            {
                attri.gameObject.SetActive(true);
                attri.Play(attack, hp, phyDef, tdAttack, true);
            }
        }
        lastIsPlay = tweenPos;
    }

    public void StartPlayTeenPos(float watiTime = 0f)
    {
        attrChangeAni.StartPlayTeenPos(watiTime);
    }

    /// <summary>
    /// Returns the first copy that is not playing and clones the main instance only when all are
    /// busy. The list only grows, and copies become reusable once their Stop clears isPlaying.
    /// </summary>
    private HeroAttributeChangingAnimation GetOneObjNotPlay()
    {
        if (cloneObjs == null)
        {
            cloneObjs = new List<HeroAttributeChangingAnimation>();
        }
        for (int i = 0; i < cloneObjs.Count; i++)
        {
            if (!cloneObjs[i].IsPlaying())
            {
                return cloneObjs[i];
            }    
        }
        
        HeroAttributeChangingAnimation cloneObj = Instantiate(attrChangeAni) as HeroAttributeChangingAnimation;
        if (cloneObj != null)
        {
            cloneObj.transform.parent = attrsParent;
            cloneObj.transform.localPosition = Vector3.zero;
            cloneObj.transform.localScale = Vector3.one;
            // The clone is placed under attrsParent with its local transform reset to position
            // zero, scale one and no rotation.
            cloneObj.transform.localRotation = Quaternion.Euler(0, 0, 0);

            cloneObjs.Add(cloneObj);
            return cloneObj;
        }
        return null;
    }
}
