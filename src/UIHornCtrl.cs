/*
 * Builds the text of a scrolling horn broadcast and places VIP and blue-diamond badges beside the
 * player names in it. SetInfo fills a localized template with the broadcast parameters. A
 * parameter carrying a short <n> tag is a player name with a VIP level; it may also carry a
 * {status,level} blue-diamond section. Each badge is recorded with its parameter index, and a gap
 * or placeholder is reserved for it in the text. The text is then rebuilt piece by piece in a
 * transparent namelabel to measure where each badge goes, and the placeholders are finally
 * replaced with spaces. TopCombineNotice relies on the showing flag set here.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pairs a parameter index with the VIP level whose badge follows it.
/// </summary>
public struct Vipshowmark
{
    public int index;
    public int viplv;
    public Vipshowmark(int a, int b)
    {
        index = a;
        viplv = b;
    }
}

public struct BlueVipshowmark
{
    public int index;
    public int viplv;
    public bool isYear;
    public int vipStatus;
    public int imageID;
    /// <summary>
    /// The arguments are index, level and status. Year badges take their image only from the
    /// status, while regular ones use both level and status.
    /// </summary>
    public BlueVipshowmark(int a, int b, int c, bool isyear)
    {
        index = a;
        viplv = b;
        vipStatus = c;
        isYear = isyear;

        if (isYear)
        {
            imageID = UIBlueDiamondCtrl.GetBlueYearVipImgID(vipStatus);
        }
        else
        {
            imageID = UIBlueDiamondCtrl.GetBlueVipImgID(viplv, vipStatus);
        }
    }
}
public class TopHornNoticeBase : MonoBehaviour
{    
    public UILabel label;
    public UILabel namelabel;
    public UIVIPCtrl vipCtrl;
    public UIImageCtrl bluevipCtrl;
    /// <summary>
    /// Appended after a VIP name to leave room for its badge, and later used to split the text back
    /// into one segment per name.
    /// </summary>
    public static string stringSeparator = "          ";
    public static string[] stringSeparators = { stringSeparator };
    public static string blueStringSeparatorPre = "[-]";
    public static string blueSpaceStringSeparatorPre = " ";
    /// <summary>
    /// Placeholder for a blue-diamond badge, always written after "[-]". Both are swapped for
    /// spaces in the final label.
    /// </summary>
    public static string blueStringSeparator = "xxx";
    public static string blueSpaceStringSeparator = "    ";
    public static string[] blueStringSeparators = { blueStringSeparator };
    public bool showing = false;
    [HideInInspector]
    public float textWidth = 0f;

    public Vector3 moveSpeed = new Vector3(-100f, 0f, 0f);

    public void SetInfo(Broadcast info)
    {
        moveSpeed *= TDDebug.ArabicSupporting ? -1f : 1f;

        string[] newparam = new string[info.paramList.Count];
        List<Vipshowmark> listVip = new List<Vipshowmark>();
        List<BlueVipshowmark> listBlueVip = new List<BlueVipshowmark>();

        for (int i = 0; i < info.paramList.Count; i++)
        {
            // A parameter counts as a tagged player name when '>' comes at most three characters
            // after '<'; for example, "Name<12>" gives VIP 12, while "Name<1234>" is treated as
            // plain text.
            if (info.paramList[i].param.Contains("<") && info.paramList[i].param.Contains(">") && (info.paramList[i].param.IndexOf(">") - info.paramList[i].param.IndexOf("<")) <= 3) //是玩家且有VIPlv
            {
                // Splitting on '<' and '>' puts the level at index 1. Level 0 keeps the name but
                // adds no badge and no gap.
                int tvip = int.Parse(info.paramList[i].param.Split(new char[] { '<', '>' })[1]);

                if (tvip > 0)
                {
                    Vipshowmark tvipshowmark = new Vipshowmark(i, tvip);
                    listVip.Add(tvipshowmark);
                    newparam[i] = info.paramList[i].param.Split(new char[] { '<' })[0] + stringSeparator;
                }
                else
                {
                    newparam[i] = info.paramList[i].param.Split(new char[] { '<' })[0];
                }

                if (info.paramList[i].param.Contains("{") && info.paramList[i].param.Contains("}"))
                {
                    // The text between the first braces is split on a comma, giving the blue
                    // status first and the blue level second.
                    string[] tvipBluestr = info.paramList[i].param.Split(new char[] { '{', '}' });
                    string[] tvipBlue = tvipBluestr[1].Split(new char[] { ',' });
                    int bluevip = int.Parse(tvipBlue[0]);
                    int bvip = int.Parse(tvipBlue[1]);

                    newparam[i] = newparam[i].Split(new char[] { '}' })[2];

                    // Each check that passes adds its own mark and prepends its own placeholder,
                    // so one name can receive two blue badges.
                    if (UIBlueDiamondCtrl.IsvipIconShow(bvip, bluevip))
                    {
                        BlueVipshowmark tvipshowmark = new BlueVipshowmark(i, bvip, bluevip, false);
                        listBlueVip.Add(tvipshowmark);
                        newparam[i] = TopHornNoticeBase.blueStringSeparatorPre + TopHornNoticeBase.blueStringSeparator + newparam[i];
                    }

                    if (UIBlueDiamondCtrl.IsyearIconShow(bvip, bluevip))
                    {
                        BlueVipshowmark tvipshowmark = new BlueVipshowmark(i, bvip, bluevip, true);
                        listBlueVip.Add(tvipshowmark);
                        newparam[i] = TopHornNoticeBase.blueStringSeparatorPre + TopHornNoticeBase.blueStringSeparator + newparam[i];
                    }
                }
            }
            else
            {
                newparam[i] = info.paramList[i].param;

                // A plain parameter starting with "$" is a localization key; for example,
                // "$item_1" becomes StormLocalization.Get("item_1").
                if (!string.IsNullOrEmpty(newparam[i]) && newparam[i].StartsWith("$"))
                {
                    string trueInfo = newparam[i].Substring(1);
                    newparam[i] = StormLocalization.Get(trueInfo);
                }
            }
        }

        string result = string.Empty;

        if (newparam != null && newparam.Length > 0)
        {
            try
            {
                // If the template and the parameters do not match in count, the exception is
                // logged with the trigger id and the text stays empty. A broadcast with no
                // parameters also yields empty text.
                result = string.Format(StormLocalization.Get(info.triggerid), newparam);
            }
            catch (System.Exception e)
            {
                Debug.LogError("小喇叭的客户端与服务器参数个数对不上," + info.triggerid + " Error:" + e.ToString());
            }
        }

        label.text = result;

        // calculate the text width
        float scale = label.transform.localScale.x;
        // The printed size is multiplied by the label's x scale to get the width on screen.
        Vector2 generateSize = label.printedSize * scale;
        textWidth = generateSize.x;
        showing = true;
        vipCtrl.gameObject.SetActive(listVip.Count > 0);
        bluevipCtrl.gameObject.SetActive(listBlueVip.Count > 0);
        List<string> slist = new List<string>();
        // Splitting on the VIP gap yields segments, each ending with a tagged name. Segment i is
        // matched by position to the i-th VIP mark.
        string[] sstr = label.text.Split(TopHornNoticeBase.stringSeparators, System.StringSplitOptions.RemoveEmptyEntries);

        for (int i = 0; i < sstr.Length; i++)
        {
            if (!sstr[i].Equals(" ") && !string.IsNullOrEmpty(sstr[i]))
            {
                slist.Add(sstr[i]);
            }
        }

        namelabel.text = string.Empty;
        // Half the badge background width is added so the badge's center sits just past the
        // measured text.
        float wid = vipCtrl.bgImage.uiSprite.width / 2f;

        for (int i = 0; i < listVip.Count; i++)
        {
            // Blue placeholders are turned into spaces before measuring, so the widths match the
            // final label.
            string str1 = slist[i].Replace(TopHornNoticeBase.blueStringSeparator, TopHornNoticeBase.blueSpaceStringSeparator).Replace(TopHornNoticeBase.blueStringSeparatorPre, TopHornNoticeBase.blueSpaceStringSeparatorPre);
            namelabel.text = namelabel.text + str1;
            // namelabel keeps growing, so its printed width is the x offset of the end of the i-th
            // name.
            Vector2 generateSize1 = namelabel.printedSize * scale;

            if (i == 0)
            {
                vipCtrl.transform.localPosition = new Vector3(generateSize1.x + wid, 0, 0);
                vipCtrl.SetVIP(listVip[i].viplv);
            }
            else
            {
                // The first mark reuses the existing control; each later one is a clone under the
                // same parent with unit scale.
                GameObject tempvipCtrl = Instantiate(vipCtrl.gameObject);
                tempvipCtrl.GetComponent<UIVIPCtrl>().SetVIP(listVip[i].viplv);
                tempvipCtrl.transform.parent = vipCtrl.transform.parent;
                tempvipCtrl.transform.localScale = Vector3.one;
                tempvipCtrl.transform.localPosition = new Vector3(generateSize1.x + wid, 0, 0);
            }

            namelabel.text = namelabel.text + stringSeparator;
        }

        // The blue pass restarts measurement from empty, this time splitting the text on the "xxx"
        // placeholder.
        namelabel.text = string.Empty;
        List<string> blueslist = new List<string>();
        string[] bluesstr = label.text.Split(TopHornNoticeBase.blueStringSeparators, System.StringSplitOptions.RemoveEmptyEntries);

        for (int i = 0; i < bluesstr.Length; i++)
        {
            if (!bluesstr[i].Equals(" ") && !string.IsNullOrEmpty(bluesstr[i]))
            {
                blueslist.Add(bluesstr[i]);
            }
        }

        wid = bluevipCtrl.uiSprite.width / 2f;

        for (int i = 0; i < listBlueVip.Count; i++)
        {
            string str1 = blueslist[i].Replace(TopHornNoticeBase.blueStringSeparatorPre, TopHornNoticeBase.blueSpaceStringSeparatorPre);
            namelabel.text = namelabel.text + str1;
            Vector2 generateSize1 = namelabel.printedSize * scale;

            if (i == 0)
            {
                // Blue badges sit 3 units above the text line.
                bluevipCtrl.transform.localPosition = new Vector3(generateSize1.x + wid, 3, 0);
                bluevipCtrl.transform.localScale = Vector3.one;
                bluevipCtrl.SetImage(listBlueVip[i].imageID);
            }
            else
            {
                GameObject tempvipCtrl = Instantiate(bluevipCtrl.gameObject);
                tempvipCtrl.transform.parent = bluevipCtrl.transform.parent;
                tempvipCtrl.transform.localScale = Vector3.one;
                tempvipCtrl.transform.localPosition = new Vector3(generateSize1.x + wid, 3, 0);
                tempvipCtrl.GetComponent<UIImageCtrl>().SetImage(listBlueVip[i].imageID);
            }

            namelabel.text = namelabel.text + blueSpaceStringSeparator;
        }

        // namelabel is made fully transparent because it only serves for measuring.
        namelabel.color = new Color(0, 0, 0, 0);
        // The final label swaps every placeholder for spaces.
        label.text = result.Replace(TopHornNoticeBase.blueStringSeparator, TopHornNoticeBase.blueSpaceStringSeparator).Replace(TopHornNoticeBase.blueStringSeparatorPre, TopHornNoticeBase.blueSpaceStringSeparatorPre);
    }
}
