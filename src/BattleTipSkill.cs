/*
 * Shows a total-damage label at a world position for 1.5 seconds. ShowTotalDamage maps the
 * position into the UI camera's space, sets the text, starts the countdown and activates the
 * object. Update counts the countdown down and hides the object when it reaches zero.
 */
using UnityEngine;

public class BattleTipSkill : MonoBehaviour 
{
    public UILabel damageNum;
    public float showTime = 0.0f;

    void Update()
    {
        // A showTime of 0 means idle, so the countdown only runs after ShowTotalDamage has set it.
        if (showTime > 0)
        {
            showTime -= Time.deltaTime;

            if (showTime <= 0)
            {
                showTime = 0;
                HideTotalDamage();
            }
        }
    }

    public void HideTotalDamage()
    {
        gameObject.SetActive(false);
    }

	public void ShowTotalDamage(int damage, Vector3 showPos)
	{
        // Projects through the main camera to screen space, then back out through the UI camera.
        // The z value is then replaced with the parent's z so the label sits in the UI plane.
        Vector3 sPos = Camera.main.WorldToScreenPoint(showPos);
        Vector3 pos = BattleTip.uiCamera.ScreenToWorldPoint(sPos);
        pos.z = transform.parent.transform.position.z;
		transform.position = pos;
		damageNum.text = damage.ToString();
        showTime = 1.5f;
		gameObject.SetActive(true);
	}
}
