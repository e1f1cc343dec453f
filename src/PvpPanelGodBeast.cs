/*
 * Displays a sacred beast model and five flag slots for a Pet, and builds the tooltip text shown
 * on click. InitInfo calls SetTexture before SetFlag because SetTexture replaces strTips with the
 * beast line, while each SetFlag that finds a flag template appends its line and sets hasSoul. If
 * no flag set hasSoul, the no-soul text is appended, then a newline. OnClick passes the finished
 * strTips to the common tips panel.
 */
using UnityEngine;

public class PvpPanelGodBeast : MonoBehaviour
{
    public const string LANGUAGE_ID_GODBEAST = "godbeast_tips";
    public const string LANGUAGE_ID_GODBEAST_NO = "godbeast_tips_no";
    public const string LANGUAGE_ID_GODBEAST_SOUL = "godbeast_tips_soul";
    public const string LANGUAGE_ID_NO_SOUL = "role_no_club";

    public UITextureCtrl textureCtrl;
    public UIImageCtrl[] imageCtrlFlags;

    private UIParticleEffectList particleEffect;

    private bool hasSoul;
    private string strTips;

    public void InitInfo(Pet petData)
    {
        if (petData != null)
        {
            // Reset so only this pet's flags can set it.
            hasSoul = false;
            SetTexture(petData.petid);
            SetFlag(0, petData.flagid1);
            SetFlag(1, petData.flagid2);
            SetFlag(2, petData.flagid3);
            SetFlag(3, petData.flagid4);
            SetFlag(4, petData.flagid5);
            if (!hasSoul)
            {
                strTips += StormLocalization.Get(LANGUAGE_ID_NO_SOUL);

            }
            strTips += "\n";

        }
    }

    public void SetTexture(int petId)
    {
        if (textureCtrl == null)
        {
            return; ;
        }
        // The particle component is looked up once and cached; without it the texture still
        // updates.
        if (particleEffect == null)
        {
            particleEffect = textureCtrl.GetComponent<UIParticleEffectList>();
        }
        if (particleEffect != null)
        {
            particleEffect.Init(petId);
            particleEffect.Play();
        }
        string color;
        if (petId > 0)
        {
            SacredTemplateVO templateVO = SacredTemplateVODataCenter.GetTemplateVO(petId, true);
            strTips = string.Empty;
            if (templateVO != null)
            {
                color = MUtils.GetHeroQualityColor(templateVO.grade);
                string name = color + StormLocalization.Get(templateVO.sacredNameID) + "[-]";

                // Each value is scaled by 100, passed through StaticDataCenter.GetPercent and
                // truncated to int; 0.15 enters GetPercent as 15.
                int tempProValue1 = (int)StaticDataCenter.GetPercent(templateVO.propertyValue1 * 100);
                int tempProValue2 = (int)StaticDataCenter.GetPercent(templateVO.propertyValue2 * 100);

                strTips = string.Format(StormLocalization.Get(LANGUAGE_ID_GODBEAST), name, tempProValue1, tempProValue2);
                textureCtrl.SetTexture(templateVO.model);
            }
            // A real pet sets _IsGray to 0; a petId of 0 or less shows template 1's model with
            // _IsGray set to 1.
            textureCtrl.uiTexture.material.SetFloat("_IsGray", 0);
        }
        else
        {
            strTips = StormLocalization.Get(LANGUAGE_ID_GODBEAST_NO);

            SacredTemplateVO templateVO = SacredTemplateVODataCenter.GetTemplateVO(1, true);
            if (templateVO != null)
            {
                textureCtrl.SetTexture(templateVO.model);
            }
            textureCtrl.uiTexture.material.SetFloat("_IsGray", 1);
        }
    }

    public void SetFlag(int index, int flagId)
    {
        // Indices outside imageCtrlFlags are ignored.
        if (index < 0 || index >= imageCtrlFlags.Length)
        {
            return;
        }

        // Flag id 0 hides the slot; an id with no template leaves the slot unchanged and adds no
        // text.
        if (flagId == 0)
        {
            imageCtrlFlags[index].gameObject.SetActive(false);
        }
        else
        {
            FlagTemplateVO templateVO = FlagTemplateVODataCenter.GetTemplateVO(flagId, true);
            if (templateVO != null)
            {
                imageCtrlFlags[index].SetImage(templateVO.picture);
                imageCtrlFlags[index].gameObject.SetActive(true);
                hasSoul = true;

                string color = MUtils.GetHeroQualityColor(templateVO.grade);
                string name = color + StormLocalization.Get(templateVO.flagNameID) + "[-]";
                int tempEffectValue = (int)StaticDataCenter.GetPercent(templateVO.effectValue * 100);
                string temp = string.Format(StormLocalization.Get(LANGUAGE_ID_GODBEAST_SOUL), name, tempEffectValue);
                strTips += temp;
            }
        }
    }

    public void OnClick()
    {
        // The tip is anchored at the beast texture when assigned, otherwise at this object.
        Vector3 pos = Vector3.zero;
        if (textureCtrl != null)
        {
            pos = textureCtrl.transform.position;
        }
        else
        {
            pos = transform.position;
        }
        UIPanelManagerGlobal.instance.OpenPanel("Global/UICommonTipsPanel", strTips, pos);
    }
}
