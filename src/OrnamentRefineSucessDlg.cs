/*
 * Shows the result of an ornament refine. SetData puts the ornament's picture and quality
 * background on both the before and after slots, writes the old and new refine levels, then fills
 * up to three stat rows. The stat rows are built only from the old ornament. Its template gives
 * the refine template at the old level and, when that level is under the grade's cap, the one at
 * the next level. Each row's Now label also marks whether the row is taken, so the rows are
 * cleared before they are filled. OnClick hides the dialog.
 */
using UnityEngine;

public class OrnamentRefineSucessDlg : MonoBehaviour
{
    public UIImageCtrl upFromOrnamentImage;
    public UIImageCtrl upToOrnamentImage;
    public UISprite upFromOrnamentQualityBg;
    public UISprite upToOrnamentQualityBg;

    public UILabel upFromOrnamentStar;
    public UILabel upToOrnamentStar;

    public UILabel lblProperty1;
    public UILabel lbl1Now;
    public UILabel lbl1Next;
    public UILabel lbl1Delta;

    public UILabel lblProperty2;
    public UILabel lbl2Now;
    public UILabel lbl2Next;
    public UILabel lbl2Delta;

    public UILabel lblProperty3;
    public UILabel lbl3Now;
    public UILabel lbl3Next;
    public UILabel lbl3Delta;

    public NumberEffect upgrodeToPower;

    /// <summary>
    /// Both slots use the template of oldData's itemId, so picture and quality background match on
    /// both sides. Only the star labels differ, taken from oldData.refinelv and newData.refinelv.
    /// </summary>
    public void SetData(OrnamentsInfo oldData, OrnamentsInfo newData)
    {
        OrnamentsTemplateVO tplVO = OrnamentsTemplateVODataCenter.GetTemplateVO(oldData.itemId, true);
        upFromOrnamentImage.SetImage(tplVO.piture);
        upToOrnamentImage.SetImage(tplVO.piture);
        upFromOrnamentQualityBg.spriteName = MUtils.GetQualityBgName(tplVO.grade, tplVO.isGold == 1);
        upToOrnamentQualityBg.spriteName = MUtils.GetQualityBgName(tplVO.grade, tplVO.isGold == 1);

        upFromOrnamentStar.text = oldData.refinelv.ToString();
        upToOrnamentStar.text = newData.refinelv.ToString();
        SetUpPropertyAttData(oldData);
    }

    /// <summary>
    /// Fills up to three rows with the stats whose next-level value is non-zero, in the order of
    /// the eight value slots. Any qualifying stat after the third is dropped.
    /// </summary>
    private void SetUpPropertyAttData(OrnamentsInfo oldData)
    {
        // Clearing matters because the loop picks a row by whether its Now label is empty.
        // Leftover text from an earlier call would block that row.
        lblProperty1.text = string.Empty;
        lbl1Now.text = string.Empty;
        lbl1Next.text = string.Empty;
        lbl1Delta.text = string.Empty;
        lblProperty2.text = string.Empty;
        lbl2Now.text = string.Empty;
        lbl2Next.text = string.Empty;
        lbl2Delta.text = string.Empty;
        lblProperty3.text = string.Empty;
        lbl3Now.text = string.Empty;
        lbl3Next.text = string.Empty;
        lbl3Delta.text = string.Empty;
        // Each row's icon call is first made with an empty key. Rows that then get a stat call it
        // again with that stat's key.
        MUtils.AddAttrIcon(lblProperty1.gameObject, string.Empty);
        MUtils.AddAttrIcon(lblProperty2.gameObject, string.Empty);
        MUtils.AddAttrIcon(lblProperty3.gameObject, string.Empty);

        OrnamentsTemplateVO templageVo = OrnamentsTemplateVODataCenter.GetTemplateVO(oldData.itemId, true);
        OrnamentsInfo curEquip = oldData;
        OrnamentsRefineTemplateVO curRefineTpl = StaticDataCenter.GetOrnamentsRefineTemplateVO(templageVo.ornamentsID, curEquip.refinelv);
        OrnamentsRefineTemplateVO nexEquipRefineTpl = null;
        // Grade 2 ornaments are capped by bluerefiningLimit, all others by refiningLimit. At or
        // above the cap no next template is read, so every next value stays zero and no row is
        // filled.
        if (curEquip.refinelv < (templageVo.grade == 2 ? StaticDataCenter.GetConstVO().bluerefiningLimit : StaticDataCenter.GetConstVO().refiningLimit))
        {
            nexEquipRefineTpl = StaticDataCenter.GetOrnamentsRefineTemplateVO(templageVo.ornamentsID, curEquip.refinelv + 1);
        }
        // Index i holds the same stat in curPropValues, nextPropValues and propNames. A missing
        // template leaves its array all zeros.
        int[] curPropValues = new int[8];
        if (curRefineTpl != null)
        {
            curPropValues[0] = curRefineTpl.attackUp2;
            curPropValues[1] = curRefineTpl.hpUp2;
            curPropValues[2] = curRefineTpl.hitUp2;
            curPropValues[3] = curRefineTpl.critUp2;
            curPropValues[4] = curRefineTpl.dodgeUp2;
            curPropValues[5] = curRefineTpl.tenacityup2;
            curPropValues[6] = curRefineTpl.blockUp2;
            curPropValues[7] = curRefineTpl.stormUp2;
        }

        int[] nextPropValues = new int[8];
        if (nexEquipRefineTpl != null)
        {
            nextPropValues[0] = nexEquipRefineTpl.attackUp2;
            nextPropValues[1] = nexEquipRefineTpl.hpUp2;
            nextPropValues[2] = nexEquipRefineTpl.hitUp2;
            nextPropValues[3] = nexEquipRefineTpl.critUp2;
            nextPropValues[4] = nexEquipRefineTpl.dodgeUp2;
            nextPropValues[5] = nexEquipRefineTpl.tenacityup2;
            nextPropValues[6] = nexEquipRefineTpl.blockUp2;
            nextPropValues[7] = nexEquipRefineTpl.stormUp2;
        }

        // Each entry is both the localization key for the row title and the key passed to
        // AddAttrIcon.
        string[] propNames = new string[] { "EquipRefineType1", "EquipRefineType3", "EquipRefineType7", "EquipRefineType4", "EquipRefineType6", "EquipRefineType5", "EquipRefineType8", "EquipRefineType9" };
        for (int i = 0; i < curPropValues.Length; i++)
        {
            // A stat with a zero next value is skipped, even when its current value is non-zero.
            if (nextPropValues[i] != 0)
            {
                if (string.IsNullOrEmpty(lbl1Now.text))
                {
                    lblProperty1.text = StormLocalization.Get(propNames[i]) + ":";
                    MUtils.AddAttrIcon(lblProperty1.gameObject, propNames[i]);
                    // Values are in hundredths of a percent, so a current 250 and next 400 show as
                    // 2.5%, 4% and +1.5%. The Now text always ends in "%", so once written the row
                    // counts as taken.
                    lbl1Now.text = (curPropValues[i] / 100f).ToString() + "%";
                    lbl1Next.text = nextPropValues[i] == 0 ? lbl1Now.text : (nextPropValues[i] / 100f).ToString() + "%";
                    lbl1Delta.text = nextPropValues[i] == 0 ? "(+0%)" : string.Format("+{0}%", ((nextPropValues[i] - curPropValues[i]) / 100f));
                }
                else if (string.IsNullOrEmpty(lbl2Now.text))
                {
                    lblProperty2.text = StormLocalization.Get(propNames[i]) + ":";
                    MUtils.AddAttrIcon(lblProperty2.gameObject, propNames[i]);
                    lbl2Now.text = (curPropValues[i] / 100f).ToString() + "%";
                    lbl2Next.text = nextPropValues[i] == 0 ? lbl2Now.text : (nextPropValues[i] / 100f).ToString() + "%";
                    lbl2Delta.text = nextPropValues[i] == 0 ? "(+0%)" : string.Format("+{0}%", ((nextPropValues[i] - curPropValues[i]) / 100f));
                }
                else if (string.IsNullOrEmpty(lbl3Now.text))
                {
                    lblProperty3.text = StormLocalization.Get(propNames[i]) + ":";
                    MUtils.AddAttrIcon(lblProperty3.gameObject, propNames[i]);
                    lbl3Now.text = (curPropValues[i] / 100f).ToString() + "%";
                    lbl3Next.text = nextPropValues[i] == 0 ? lbl3Now.text : (nextPropValues[i] / 100f).ToString() + "%";
                    lbl3Delta.text = nextPropValues[i] == 0 ? "(+0%)" : string.Format("+{0}%", ((nextPropValues[i] - curPropValues[i]) / 100f));
                }
            }
        }
    }

    /// <summary>
    /// Only deactivates the object. The labels keep their text until the next SetData clears them.
    /// </summary>
    public void OnClick()
    {
        gameObject.SetActive(false);
    }
}
