/*
 * One day cell of the rebate list: SetNormalView picks the reached or the pending art and zeroes
 * the count, which SetSpecialView may then overwrite.
 */
using UnityEngine;

public class SingleDayPacket : MonoBehaviour
{
    public GameObject timeisnotup;
    public GameObject timeisup;
    public UILabel rewardNum;

    public void SetNormalView(bool istimeup)
    {
        timeisnotup.SetActive(!istimeup);
        timeisup.SetActive(istimeup);
        rewardNum.text = "0";
    }

    public void SetSpecialView(int num)
    {
        rewardNum.text = num.ToString();
    }
}
