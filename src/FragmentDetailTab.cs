/*
 * Fills the fragment detail panel from a FragmentDataInfo: name, type, one stat line, a
 * count/stack progress label and a compose button. RefreshDetail must run before onSynthesisClick,
 * since the click sends a compose request using the fragment stored there.
 */
using UnityEngine;

public class FragmentDetailTab : MonoBehaviour
{

    private FragmentDataInfo fragmentDataInfo;

    public UILabel nameLabel;

    public UILabel level;

    public UILabel description;

    public UILabel type;

    public UILabel property1;

    public UILabel property1num;

    public UILabel fragLabel;

    public UILabel synthesisLabel;

    public GameObject stars;

    public UIIconCtrl icon;

    public UIButton button;

    public void RefreshDetail(FragmentDataInfo info)
    {
        fragmentDataInfo = info;
        EquipTemplateVO equipTemplateVO = info.fragmentTemplateVO;
        // With no template, nothing is redrawn, but the fragment is still stored for the compose
        // click.
        if (equipTemplateVO != null)
        {
            // attr and names are parallel arrays; each stat shares its index with its localization
            // key.
            int[] attr = new int[]
						{
							 equipTemplateVO.attack ,
                            equipTemplateVO.magicResistance ,
                            equipTemplateVO.armor ,
                            equipTemplateVO.hp 
						};
            string[] names = new string[]
            {
                "EquipRefineType1",
                "EquipRefineType10",
                "EquipRefineType2",
				"EquipRefineType3"
            };

            icon.SetFragmentWithOutName(fragmentDataInfo);

            nameLabel.text = MUtils.GetHeroQualityColor(0) + StormLocalization.Get(equipTemplateVO.nameID) + "[-]";

            fragLabel.text = MUtils.GetHeroQualityColor(0) + "(" + StormLocalization.Get("Bag_tab_Fragment") + ")[-]";

            description.text = StormLocalization.Get(equipTemplateVO.typeID);
            type.text = StormLocalization.Get("equipment" + equipTemplateVO.equipType);
            // Only the first non-zero stat is shown; if all are zero, the property labels keep
            // whatever text they had before.
            for (int i = 0; i < attr.Length; i++)
            {

                if (attr[i] != 0)
                {
                    property1.text = StormLocalization.Get(names[i]) + ":";

                    property1num.text = MUtils.FormatNumber(attr[i]);

                    break;
                }
            }

            // For example, 7 of 10 shows a red "7/10", and the button below is disabled.
            if (fragmentDataInfo.fragmentBagInfo.count >= fragmentDataInfo.fragmentTemplateVO.stack)
            {
                synthesisLabel.text = "[00ff00]" + string.Format("{0}/{1}", fragmentDataInfo.fragmentBagInfo.count, fragmentDataInfo.fragmentTemplateVO.stack) + "[-]";
            }
            else
            {
                synthesisLabel.text = "[ff0000]" + string.Format("{0}/{1}", fragmentDataInfo.fragmentBagInfo.count, fragmentDataInfo.fragmentTemplateVO.stack) + "[-]";
            }

            if (fragmentDataInfo.fragmentBagInfo.count < fragmentDataInfo.fragmentTemplateVO.stack)
            {
                button.isEnabled = false;
            }
            else
            {
                button.isEnabled = true;
            }

        }

    }

    public void onSynthesisClick()
    {
        TDDebug.LogUI("onSynthesisClick");
        // Before any RefreshDetail call, the click does nothing.
        if (fragmentDataInfo != null)
        {
            //肯定是装备
            BagInfoCGMessage.CG_Compose_BagInfo(fragmentDataInfo.fragmentBagInfo.key, true);
        }
    }
}
