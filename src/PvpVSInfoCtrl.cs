/*
 * Fills a two-sided versus display for a viewed PVP report: meInfo gets the stored right-hand
 * player and otherInfo the left-hand one, and each side shows name, level, head image, summed
 * fight capacity and a win mark.
 */
using System.Collections.Generic;
using UnityEngine;

public class PvpVSInfoCtrl : MonoBehaviour 
{
    public PvpVSRoleInfoCtrl meInfo;
    public PvpVSRoleInfoCtrl otherInfo;

    public void SetData(bool isMeWin)
    {
        // The two sides always get opposite win values, so exactly one win mark shows.
        meInfo.SetData(PvpDataCenter.rightInfo, isMeWin);
        otherInfo.SetData(PvpDataCenter.leftInfo, !isMeWin);
    }

}

public class PvpVSRoleInfoCtrl : MonoBehaviour
{
    public UILabel labelName;
    public UILabel labelLevel;
    public UIImageCtrl spriteHead;
    public UILabel labelFightCap;
    public GameObject objWinMark;

    public void SetData(PvpPlayerInfo info,bool iswin)
    {
        labelName.text = info.name;
        labelLevel.text = "Lv." + info.level;
        spriteHead.SetImage(info.image);
        long fightCap = GetFightCap(info.heroBeanList);
        if (fightCap == -1)
        {
          labelFightCap.text = "???????";
        }
        else
        {
          labelFightCap.text = "" + fightCap;
        }
        objWinMark.SetActive(iswin);
    }

    public long GetFightCap(List<HeroBean> list)
    {
        long fightCap = 0;
        for (int i = 0;i<list.Count;i++)
        {
            fightCap += list[i].fightCap;
        }
        return fightCap;
    }
}
