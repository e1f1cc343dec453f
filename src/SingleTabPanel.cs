/*
 * A tab that slides between two positions and lists the five harem slots in two columns.
 * SetAttributesList writes each slot's full parameter into attribute1 to attribute5. Slots are
 * tagged active once the player's level reaches the unlock level and inactive before. The
 * fit-scaled values go into attribute11 to attribute55, which are shown only for unlocked slots.
 * Start picks the starting side from IsDefaultIn, snaps the tab there and hooks clicks. Each click
 * tweens to the other position and swaps outObj and inObj. Further clicks are ignored until the
 * tween finishes.
 */
using UnityEngine;

public class SingleTabPanel : MonoBehaviour
{

    public TweenPosition twpos;
    public UIEventListener ClickHander;

    public GameObject outObj;
    public GameObject inObj;

    public UILabel attribute1;
    public UILabel attribute2;
    public UILabel attribute3;
    public UILabel attribute4;
    public UILabel attribute5;


    public UILabel attribute11;
    public UILabel attribute22;
    public UILabel attribute33;
    public UILabel attribute44;
    public UILabel attribute55;

    public Vector3 outVector = Vector3.zero;
    public Vector3 inVector = Vector3.zero;

    public bool IsDefaultIn = true;

    /// <summary>
    /// True means the tab rests at outVector with inObj shown; false means it rests at inVector
    /// with outObj shown.
    /// </summary>
    private bool currentStatus = true;

    private HaremConstantTemplateVO constantHarem;

    /// <summary>
    /// Cleared while a slide tween runs and set again by the tween's onFinished handler.
    /// </summary>
    private bool isAbleToClick = true;
    // Use this for initialization
    void Start()
    {
        // IsDefaultIn set to true starts the tab at inVector.
        if (IsDefaultIn)
        {
            currentStatus = false;
        }
        else
        {
            currentStatus = true;
        }

        SetStatus();

        ClickHander.onClick = OutOrInHander;

        if (constantHarem == null)
        {
            constantHarem = HaremConstantTemplateVODataCenter.instance.array[0];
        }
    }

    public void SetAttributesList(SingleHaremData shd)
    {
        HaremTemplateVO haremdata = shd.haremdata;

        // Uses the same whole-tenths fit ratio as the skill rows: fitNum 55 with upperLimit 100
        // gives 5.
        int realnum = (shd.fitNum * 10) / haremdata.upperLimit;

        int lv = RoleDataCenter.roleInfoData.roleInfoBean.lv;

        // NGUI colour-tag formats with placeholders for the attribute name and value. unactiveStr
        // marks slots still locked.
        string activeStr = "[00ff00]{0}+{1}[-]";
        string unactiveStr = "[cccccc]{0}+{1}[-]";

        // Type codes above 100 mark percentage bonuses; removing 100 gives the HaremSkillType.
        System.Func<int, string> name = t => HaremDataCenter.GetAttributeName((HaremDataCenter.HaremSkillType)(t > 100 ? t - 100 : t));
        // Percentage types show the percent string; other types show the plain integer.
        System.Func<int, int, string> number = (t, v) => t > 100 ? MUtils.GetPercentString(v) : v.ToString();

        string activecolor = haremdata.unlockLevel1 <= lv ? activeStr : unactiveStr;
        attribute1.text = string.Format(activecolor, name(haremdata.skillType1), number(haremdata.skillType1, haremdata.skillParameter1));
        attribute11.gameObject.SetActive(haremdata.unlockLevel1 <= lv);
        // The scaled label is written even while hidden; for example, parameter 300 with ratio 5
        // shows 150.
        attribute11.text = string.Format(activeStr, name(haremdata.skillType1), number(haremdata.skillType1, (haremdata.skillParameter1 * realnum) / 10));

        activecolor = haremdata.unlockLevel2 <= lv ? activeStr : unactiveStr;
        attribute2.text = string.Format(activecolor, name(haremdata.skillType2), number(haremdata.skillType2, haremdata.skillParameter2));
        attribute22.gameObject.SetActive(haremdata.unlockLevel2 <= lv);
        attribute22.text = string.Format(activeStr, name(haremdata.skillType2), number(haremdata.skillType2, (haremdata.skillParameter2*realnum)/10));

        activecolor = haremdata.unlockLevel3 <= lv ? activeStr : unactiveStr;
        attribute3.text = string.Format(activecolor, name(haremdata.skillType3), number(haremdata.skillType3, haremdata.skillParameter3));
        attribute33.gameObject.SetActive(haremdata.unlockLevel3 <= lv);
        attribute33.text = string.Format(activeStr, name(haremdata.skillType3), number(haremdata.skillType3, (haremdata.skillParameter3*realnum)/10));

        activecolor = haremdata.unlockLevel4 <= lv ? activeStr : unactiveStr;
        attribute4.text = string.Format(activecolor, name(haremdata.skillType4), number(haremdata.skillType4, haremdata.skillParameter4));
        attribute44.gameObject.SetActive(haremdata.unlockLevel4 <= lv);
        attribute44.text = string.Format(activeStr, name(haremdata.skillType4), number(haremdata.skillType4, (haremdata.skillParameter4 * realnum) / 10));

        activecolor = haremdata.unlockLevel5 <= lv ? activeStr : unactiveStr;
        attribute5.text = string.Format(activecolor, name(haremdata.skillType5), number(haremdata.skillType5, haremdata.skillParameter5));
        attribute55.gameObject.SetActive(haremdata.unlockLevel5 <= lv);
        attribute55.text = string.Format(activeStr, name(haremdata.skillType5), number(haremdata.skillType5, (haremdata.skillParameter5*realnum)/10));
    }

    private void OutOrInHander(GameObject go)
    {

        if (!isAbleToClick)
        {
            return;
        }

        // Cleared before the tween starts, so a double click cannot start two slides.
        isAbleToClick = false;

        if (currentStatus)
        {
            twpos.from = outVector;
            twpos.to = inVector;
            twpos.ResetToBeginning();
            // Each click adds this handler to the tween's onFinished list before playing.
            EventDelegate.Add(twpos.onFinished, () => {

                isAbleToClick = true;
            });
            twpos.PlayForward();
            currentStatus = false;
        }
        else
        {
            twpos.from = inVector;
            twpos.to = outVector;
            twpos.ResetToBeginning();
            EventDelegate.Add(twpos.onFinished, () => {

                isAbleToClick = true;
            });
            twpos.PlayForward();
            currentStatus = true;
        }

        // The objects swap as the slide starts, not when it ends.
        outObj.SetActive(!currentStatus);
        inObj.SetActive(currentStatus);
    }

    /// <summary>
    /// Places the tab directly at the position for currentStatus, with no tween.
    /// </summary>
    private void SetStatus()
    {
        outObj.SetActive(!currentStatus);
        inObj.SetActive(currentStatus);

        if (currentStatus)
        {
            transform.localPosition = outVector;
        }
        else
        {
            transform.localPosition = inVector;
        }

    }

}
