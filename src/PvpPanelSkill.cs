/*
 * Shows one to three skill icons with arrows between them and pulses the icon of the skill being
 * cast.
 */
using UnityEngine;

public class PvpPanelSkill : MonoBehaviour
{
    public const float TWEEN_SCALE_DURATION = 0.2f;
    public static Vector3 tweenSize = Vector3.one * 2f;

    public GameObject skill1;
    public GameObject arrow2;
    public GameObject skill2;
    public GameObject arrow3;
    public GameObject skill3;

    private GameObject currentCtrl;

    public void Init(int skillNum)
    {
        // A count of 2 shows skill1, arrow2 and skill2 and hides skill3 and arrow3.
        skill1.gameObject.SetActive(skillNum > 0);
        skill2.gameObject.SetActive(skillNum > 1);
        arrow2.SetActive(skillNum > 1);
        skill3.gameObject.SetActive(skillNum > 2);
        arrow3.SetActive(skillNum > 2);
    }

    public void ScaleSkillIcon(int index)
    {
        // Any index other than 1 or 2 selects skill3.
        if (index == 1)
        {
            currentCtrl = skill1;
        }
        else if (index == 2)
        {
            currentCtrl = skill2;
        }
        else
        {
            currentCtrl = skill3;
        }

        // Grows to 2x over 0.2 s, then ScaleSkillIconOver shrinks it to 1x over 0.4 s; that
        // callback reads currentCtrl when it fires, so it acts on the icon from the latest call.
        TweenScale.Begin(currentCtrl, TWEEN_SCALE_DURATION, tweenSize);
        Invoke("ScaleSkillIconOver", TWEEN_SCALE_DURATION);
    }

    private void ScaleSkillIconOver()
    {
        TweenScale.Begin(currentCtrl, TWEEN_SCALE_DURATION * 2, Vector3.one);
    }
}
