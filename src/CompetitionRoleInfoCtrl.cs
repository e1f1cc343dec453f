/*
 * Fills a detailed contestant panel. SetContent first makes sure the hero slots exist, then
 * SetRoleInfo writes the profile, power, club and pet. SetHeroListInfo fills the pooled hero
 * items. CreateHeroList builds the slots once from the template item, and later calls reuse them.
 * The win and lose pictures are set from the uid passed to SetContent.
 */
using UnityEngine;
using System.Collections.Generic;

public class CompetitionRoleInfoCtrl : MonoBehaviour
{
    public UIImageCtrl roleIcon;
    public UILabel nameLabel;
    public UIVIPCtrl vipCtrl;
    public UILabel lvLabel;
    public UILabel powerLabel;
    public UILabel clubLabel;
    public GameObject winPic;
    public GameObject losePic;
    public BeastIconCtrl beastIcon;
    public GameObject beastLockMark;
    public GameObject hidePartWhenDefault;
    public UIBlueDiamondCtrl bluevipCtrl;

    public UIScrollView heroListScroll;
    public UIGrid heroListGrid;
    private bool IsCreateHeroList = false;
    public ArenaHeroItemCtrl arenaHeroItemCtrl;
    public List<ArenaHeroItemCtrl> arenaUpHeroItemList = new List<ArenaHeroItemCtrl>();

    /// <summary>
    /// A uid of 0 means no result, so both pictures are hidden. Otherwise winPic shows when uid
    /// equals the role's key, and losePic is derived from winPic so exactly one of them shows.
    /// </summary>
    public void SetContent(ContestRoleInfo roleInfo, long uid = 0)
    {
		CreateHeroList();
        if (uid == 0)
        {
            SetRoleInfo(roleInfo);
            winPic.SetActive(false);
            losePic.SetActive(false);
        }
        else
        {
            SetRoleInfo(roleInfo);
            if (uid == roleInfo.roleKey)
            {
                winPic.SetActive(true);
            }
            else
            {
                winPic.SetActive(false);
            }
            losePic.SetActive(!winPic.activeSelf);
        }
    }

    void SetRoleInfo(ContestRoleInfo roleInfo)
    {
        // A null role hides the detail part and shows a fixed default icon. The hero slots keep
        // whatever they showed before.
        if (roleInfo == null)
        {
            hidePartWhenDefault.SetActive(false);
            roleIcon.SetImage(9020000);
            return;
        }
        hidePartWhenDefault.SetActive(true);
        roleIcon.SetImage(roleInfo.image);
        bluevipCtrl.SetBlueVipInfo(roleInfo.showBuleVipLevel,roleInfo.showBuleVipState,roleInfo.showYellowVipLevel,roleInfo.showYellowVipState);
        nameLabel.text = roleInfo.roleName;
        if (vipCtrl != null)
        {
            vipCtrl.SetVIP(roleInfo.roleVip);
        }
        lvLabel.text = "LV." + roleInfo.roleLevel;
        // The power shown is the sum of every hero's fightPower, for example 1200 + 800 gives
        // "2000". It is summed in a long.
        long totalPower = 0;
        for (int i = 0; i < roleInfo.heroInfoList.Count; i++)
        {
            totalPower += roleInfo.heroInfoList[i].fightPower;
        }
        powerLabel.text = totalPower.ToString();
        if (clubLabel != null)
        {
            if (string.IsNullOrEmpty(roleInfo.clubName))
            {
                clubLabel.text = StormLocalization.Get("role_no_club");
            }
            else
            {
                clubLabel.text = roleInfo.clubName;
            }
        }

        if (roleInfo.petId > 0)
        {
            beastLockMark.SetActive(false);
            beastIcon.SetIcon(PetDataCenter.GetPetTempVO(roleInfo.petId,roleInfo.petFashionDressId));
        }
        else
        {
            beastIcon.SetEmpty();
            beastLockMark.SetActive(true);
        }
        // The beast icon is hidden for a roleKey of 0, after it has been set.
        beastIcon.gameObject.SetActive(roleInfo.roleKey != 0);

	    SetHeroListInfo(roleInfo.heroInfoList);
    }
    void SetHeroListInfo(List<ArenaHeroInfo> herolist)
    {
        // A slot is counted and activated before its template lookup, so a slot whose template is
        // not found still stays active.
        int ableCount = 0;  //true计数
        for (int i = 0; i < Mathf.Min(herolist.Count, arenaUpHeroItemList.Count); i++)
        {
            ableCount++;
            arenaUpHeroItemList[i].gameObject.SetActive(true);
			HeroTemplateVO vo = HeroTemplateVODataCenter.GetTemplateVO (herolist [i].heroId,true);
			if(vo == null)
				continue;
			arenaUpHeroItemList [i].SetData (herolist [i].skinList, vo,
				herolist [i].lv, herolist [i].traitLv,herolist[i].fightPower);
        }
        // Hides the rest. The bound is the slot count, so extra heroes beyond the slots are skipped.
        for (int i = ableCount; i < arenaUpHeroItemList.Count; i++)
        {
            arenaUpHeroItemList[i].gameObject.SetActive(false);
        }
        // The grid is repositioned after slots are toggled, then the scroll view is reset to
        // match.
        heroListGrid.Reposition();
        heroListScroll.ResetPosition();
    }
    /// <summary>
    /// The IsCreateHeroList guard makes this run once. The template item itself is slot 0, so the
    /// list ends up with maxFormationSize entries. The clones are parented to the grid at 0.8
    /// scale.
    /// </summary>
    public void CreateHeroList()
    {
        if (IsCreateHeroList)
            return;
        IsCreateHeroList = true;
        arenaUpHeroItemList.Add(arenaHeroItemCtrl);
        for (int i = 1; i < StaticDataCenter.maxFormationSize; i++)
        {
            ArenaHeroItemCtrl heroCtrl = (ArenaHeroItemCtrl)GameObject.Instantiate(arenaHeroItemCtrl);
            heroCtrl.transform.parent = heroListGrid.transform;
            heroCtrl.transform.localScale = new Vector3(0.8f, 0.8f, 1.0f);
            heroCtrl.transform.localRotation = Quaternion.identity;
            heroCtrl.transform.localPosition = Vector3.zero;
            arenaUpHeroItemList.Add(heroCtrl);
        }
    }
}
