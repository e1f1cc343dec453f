/*
 * Shows another player's profile and hero list. _OnOpen accepts either a boxed long role key or a
 * ContestRoleInfo. With a key, the panel requests that player's info, stores the key and allows
 * hero-detail clicks; public SetData later fills everything from OtherPlayerDataCenter.othersInfo.
 * With contest info, SetContent fills the panel immediately and hero and beast detail stay
 * disabled. The hero grid stays hidden and the beast lock mark shown until one of these fills
 * them.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRoleOwnHeroPanel : UIPanelCtrlBase
{
    /// <summary>
    /// Points at the panel while it is open and is cleared in _OnClose.
    /// </summary>
    public static UIRoleOwnHeroPanel instance;
    public UISuperGrid heroListGrid;
    public GameObject heroItemPerfab;
    public UILabel nameLabel;
    public UILabel lvLabel;
    public UILabel powerLabel;
    public UILabel clubLabel;
    public UIVIPCtrl vipCtrl;
    public UIImageCtrl headImage;

    public BeastIconCtrl beastIcon;
    public GameObject beastLockMark;
   
    /// <summary>
    /// Only set on the role-key path. It is sent with the hero key when a hero is clicked.
    /// </summary>
    private long mroleKey;
    private ArenaInfo playerInfo;

    /// <summary>
    /// true only for the role-key path. It gates both onItemClick and OnBeastClick.
    /// </summary>
    private bool canViewHeroDetail;
	protected override void _OnOpen(params object[] obj)
	{
        instance = this;
        // An argument that is neither a long nor a ContestRoleInfo falls through, leaving the grid
        // hidden and nothing requested.
        if(obj.Length > 0){
            beastLockMark.SetActive(true);
            heroListGrid.gameObject.SetActive(false);
            // This is an exact type check, so the role key must be passed as a long; for example,
            // a boxed int key matches neither branch.
            if(obj[0].GetType() == typeof(long))
            {
                long  roleKey = (long)obj[0];
                OtherPlayerDataCenter.RequireOtherPlayInfo(roleKey);
                canViewHeroDetail = true;
                mroleKey = roleKey;
            }
            else if (obj[0].GetType() == typeof(ContestRoleInfo))
            {
                canViewHeroDetail = false;
                ContestRoleInfo contestRoleInfo = obj[0] as ContestRoleInfo;
                this.SetContent(contestRoleInfo.roleName, contestRoleInfo.image, contestRoleInfo.roleVip, contestRoleInfo.roleLevel,
                    contestRoleInfo.clubName, contestRoleInfo.petId, contestRoleInfo.heroInfoList);
			}
           
        }
        else
            UnityEngine.Debug.LogError("there is no parameters");
	}

    protected override void _OnClose()
    {
        instance = null;
    }

    public void SetData()
    {
        playerInfo = OtherPlayerDataCenter.othersInfo;
        // With no info yet, the method returns with the grid still hidden.
        if(playerInfo == null){
            return;
        }  
        heroListGrid.gameObject.SetActive(true);
        heroListGrid.SetInfoList<ArenaHeroInfo>(playerInfo.arenaHeroList, heroItemPerfab);
        heroListGrid.SetCallBackFunction(gameObject, "onItemClick");
        nameLabel.text = SystemDataCenter.CombineClubAndName(playerInfo.name, playerInfo.clubFlag);
        lvLabel.text = "LV." + playerInfo.lv;

        powerLabel.text = playerInfo.fightPower.ToString();
        // A null or empty club name shows the localized role_no_club text.
        if (playerInfo.clubName == null || playerInfo.clubName.Length == 0)
            clubLabel.text = StormLocalization.Get("role_no_club");
        else
            clubLabel.text = playerInfo.clubName;

        vipCtrl.SetVIP(playerInfo.vipLevel);
        headImage.SetImage(playerInfo.image);

        // A petId above 0 means the player has a god beast. Otherwise the icon is emptied and the
        // lock mark shown.
        if (playerInfo.godBeast.petId > 0)
        {
            beastLockMark.SetActive(false);
            beastIcon.SetIcon(PetDataCenter.GetPetTempVO(playerInfo.godBeast.petId, playerInfo.godBeast.petId));
        }
        else
        {
            beastIcon.SetEmpty();
            beastLockMark.SetActive(true);
        }
    }

    public void SetContent(string nametext, int headIconID, int vipLv, int lv, string clubName, int beastID, List<ArenaHeroInfo> herolist)
    {
        this.nameLabel.text = nametext;
        this.vipCtrl.SetVIP(vipLv);
        this.lvLabel.text = "LV." + lv;
        // Fight power is the sum of hero fight powers in a long. For example, heroes of 1200 and
        // 800 show 2000.
        long   fight = 0;
        for (int i = 0; i < herolist.Count; i++)
        {
            fight += herolist[i].fightPower;
        }
        powerLabel.text = fight.ToString();
        if (string.IsNullOrEmpty(clubName))
            clubLabel.text = StormLocalization.Get("role_no_club");
        else
            clubLabel.text = clubName;
        heroListGrid.gameObject.SetActive(true);
        heroListGrid.SetInfoList<ArenaHeroInfo>(herolist, heroItemPerfab);
        // The grid calls onItemClick by name, the same hook used in SetData.
        heroListGrid.SetCallBackFunction(gameObject, "onItemClick");
        this.headImage.SetImage(headIconID);
        if (beastID > 0)
        {
            beastLockMark.SetActive(false);
            beastIcon.SetIcon(PetDataCenter.GetPetTempVO(beastID, beastID));
        }
        else
        {
            beastIcon.SetEmpty();
            beastLockMark.SetActive(true);
        }
    }

    /// <summary>
    /// Clicks on the contest path do nothing, because no role key was stored.
    /// </summary>
    void onItemClick(ArenaHeroItemCtrl data)
    {
        if (data == null)
        {
            return;
        }
        if (canViewHeroDetail)
        {
            ArenaCGMessage.CG_Select_RoleHero(mroleKey, data.mHeroKey);
        }
    }

    /// <summary>
    /// On the contest path the handler returns early, because canViewHeroDetail is false there. It
    /// also returns while no player info has been loaded.
    /// </summary>
    public void OnBeastClick()
    {
        if (playerInfo == null)
        {
            return;
        }
        if (!canViewHeroDetail)
        {
            return;
        }
        if (playerInfo.godBeast.petId > 0)
        {
            // The god-beast data is passed to the detail panel as its open argument.
            UIPanelManagerLocal.instance.OpenPanel("City/RoleGodBeastDetailPanel", playerInfo.godBeast);
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Arena_BeastLocked"), true, "ffffff");
        }
    }
    
    /// <summary>
    /// Bound to a close button and routes through CloseClick.
    /// </summary>
    public void OnClick()
    {
        this.CloseClick();
    }
}
