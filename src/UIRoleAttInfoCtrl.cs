/*
 * Shows the role's name, portrait, level, VIP, experience, fight power, strength and energy. Two
 * data-center subscriptions made in Start and removed in OnDestroy keep the display up to date.
 * Both handlers read the caps for the current level from the experience template. When role data
 * or the template is missing, they return early and leave the rest of the display as it was.
 */
using UnityEngine;

public class UIRoleAttInfoCtrl : MonoBehaviour
{
    public UILabel labelName;

    public UILabel labelLevel;
    public UILabel labelExp;

    public UILabel labelStrength;
    public UILabel labelEnergy;

    public UISlider sliderExp;
    public UISlider sliderStrenght;
    public UISlider sliderEnergy;

    public UIImageCtrl roleImg;
    public UIVIPCtrl vipCtrl;

    public UILabel labelPower;


    void Start()
    {
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, SetExp, true);
        DynamicDataCenter.RequestData(EmDataType.PLAYER_STRENGTH_ENERY, SetStrengthEnergy, true);
    }

    void OnDestroy()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, SetExp);
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYER_STRENGTH_ENERY, SetStrengthEnergy);
    }

    public void SetExp(params object[] paras)
    {

        if (RoleDataCenter.roleInfoData.roleInfoBean == null)
        { Debug.LogError("There is no player info data"); return; }

        RoleInfoBean player = RoleDataCenter.roleInfoData.roleInfoBean;
        int level = player.lv;
        labelName.text = player.name;

        roleImg.SetImage(player.image);

        labelLevel.text = "Lv." + level;


        vipCtrl.SetVIP(RoleDataCenter.roleInfoData.roleInfoBean.vipLv);

        var templateVO = StaticDataCenter.GetPlayerExpTemplateVO(level);

        // Without a template the exp bar, exp text and fight power keep their old values, while
        // name, portrait, level and VIP have already been updated.
        if (templateVO == null)
            return;

        //经验值
        labelExp.text = string.Format("{0}/{1}", player.curExp, templateVO.exp);
        // The float cast keeps the fraction: 150 of 300 exp gives 0.5 rather than integer 0.
        sliderExp.value = (float)player.curExp / templateVO.exp;

        //战力值
        labelPower.text = RoleDataCenter.roleInfoData.roleInfoBean.fightpower.ToString();
    }

    public void SetStrengthEnergy(params object[] paras)
    {
        if (RoleDataCenter.roleInfoData.roleInfoBean == null)
        { Debug.LogError("There is no player info data"); return; }

        if (RoleDataCenter.strengthEnergyInfo == null)
        { Debug.LogError("There is no player strength and energy data"); return; }

        int level = RoleDataCenter.roleInfoData.roleInfoBean.lv;
        var templateVO = StaticDataCenter.GetPlayerExpTemplateVO(level);

        if (templateVO == null)
            return;

        // 力量
        int value = RoleDataCenter.strengthEnergyInfo.physical;
        // Values above the level cap are allowed. The slider then gets a ratio above 1, and the
        // number is drawn in red, so 130 of 120 shows red.
        sliderStrenght.value = (float)value / templateVO.physical;

        if (value > templateVO.physical)
        {
            labelStrength.text = string.Format("[ff0000]{0}[-] / {1}", value, templateVO.physical);
        }
        else
        {
            labelStrength.text = string.Format("[44f601]{0}[-] / {1}", value, templateVO.physical);
        }

        // 精力
        value = RoleDataCenter.strengthEnergyInfo.energy;
        sliderEnergy.value = (float)value / templateVO.energy;

        // Energy follows the same rule as strength: red above the cap, its own color otherwise.
        if (value > templateVO.energy)
        {
            labelEnergy.text = string.Format("[ff0000]{0}[-] / {1}", value, templateVO.energy);
        }
        else
        {
            labelEnergy.text = string.Format("[23b2ff]{0} / {1}", value, templateVO.energy);
        }
    }
}
