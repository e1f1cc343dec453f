/*
 * Shows one refine material as an icon, a graded frame and a name, plus an owned/needed count
 * coloured by whether the player has enough. SetConsumeMaterialItemInfo looks the item up by kind
 * and ID, counts how many the player owns from the matching data source, and returns whether that
 * covers the need. It also keeps the ID and type so a click can open the material's origin panel.
 */
using UnityEngine;

public class OrnamentRefineMaterialItem : MonoBehaviour {
    public UIImageCtrl consumeMaterialIcon;
    public UISprite consumeMaterialGrade;
    public UILabel lblConsumeMatName;
    public UILabel lblConsumeMatNumber;
    [HideInInspector]
    public long ownNumber;
    private int itmeID;
    private int itemType;

    /// <summary>
    /// 设置填充数据
    /// </summary>
    /// <param name="needNum"></param>
    /// <param name="rewardKind"></param>
    /// <param name="rewardId"></param>
    public bool SetConsumeMaterialItemInfo(int needNum, int rewardKind, int rewardId, OrnamentsInfo ornaServer)
    {
        itmeID = rewardId;
        itemType = rewardKind;
        CommonItemInfoBundle itemInfo = MaterialOriginPanel.GetCommonItemInfo(rewardKind, rewardId);

        // The name is wrapped in the item grade's colour tag, and the frame sprite is chosen from
        // grade and gold-edge state.
        lblConsumeMatName.text = MUtils.GetHeroQualityColor(itemInfo.grade) + itemInfo.myName + "[-]";
        consumeMaterialIcon.SetImage(itemInfo.iconID);
        consumeMaterialGrade.spriteName = MUtils.GetQualityBgName(itemInfo.grade, itemInfo.isGoldEdge);

        ownNumber = 0;
        switch ((EItemType)rewardKind)
        {
            case EItemType.Silver:
                ownNumber = RoleDataCenter.roleInfoData.roleResBean.gold;
                break;
            case EItemType.Diamond:
                ownNumber = RoleDataCenter.roleInfoData.roleResBean.diamond;
                break;
            case EItemType.NormalItem:
                ownNumber = BagDataCenter.GetItemNumByID(rewardId);
                break;
            case EItemType.EquipmentAndDebris:
                ownNumber = BagDataCenter.GetEquipNumById(rewardId);
                break;
            case EItemType.HeroDebris:
            case EItemType.HeroDebrisNotSingle:
                ownNumber = HeroDataCenter.GetHeroDebrisCountByID(rewardId);
                break;
            case EItemType.GoodieBag:
                ownNumber = BagDataCenter.GetItemNumByID(rewardId);
                break;
            case EItemType.ExpItem:
                ownNumber = BagDataCenter.GetItemNumByID(rewardId);
                break;
            case EItemType.ornaments:
                // For ornaments, an untouched piece (not equipped, level 0, refine 0, exp 0) has
                // one taken off the count, and the result is floored at 0, e.g. 3 owned shows 2
                // and 0 owned stays 0.
                ownNumber = OrnamentDataCenter.GetJingLianCaiLiaoCountByID(rewardId);
                if (ornaServer.heroKey == 0 && ornaServer.lv == 0 && ornaServer.refinelv == 0 && ornaServer.exp == 0)
                {
                    ownNumber--;
                }
                if(ownNumber < 0)
                {
                    ownNumber = 0;
                }
                break;
            // Experience, stamina-type and honor kinds, and any unlisted kind, leave the count at
            // 0, so they count as enough only when needNum is 0 or less.
            case EItemType.HeroExp:
            case EItemType.PlayerExp:
            case EItemType.Strength:
            case EItemType.Energy:
            case EItemType.Honor:
                break;
            default:
                break;
        }

        SetConsumeMatNum(ownNumber, needNum);
        // The same comparison drives the colour and the return value, so a green count always
        // means true is returned.
        return ownNumber >= needNum;      
    }
    public void SetConsumeMatNum(long ownNum, int needNum)
    {           
        // Only the owned number is coloured: red when short, e.g. "[ff0000]1[-] / 2", and green
        // otherwise.
        if (ownNum < needNum)
        {
            lblConsumeMatNumber.text = string.Format("{0} / {1}", "[ff0000]" + ownNum + "[-]", needNum);
        }
        else
        {
            lblConsumeMatNumber.text = string.Format("{0} / {1}", "[00ff00]" + ownNum + "[-]", needNum);
        }
    }
    public void OnMaterialItemClicked()
    {
        //打开材料描述界面
        UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", itmeID, itemType);
    }
}
