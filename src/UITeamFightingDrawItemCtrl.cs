/*
 * Drives one card on the team-fight draw screen. SetInfo binds it to an entry of the fight
 * result's drawList, or to nothing for index -1, and shows the prize box and who has claimed it.
 * StartTurn covers the card while the draw animation plays. TurnOver uncovers it, shows the
 * claimer and stops the turn effect.
 */
using UnityEngine;

public class UITeamFightingDrawItemCtrl : MonoBehaviour
{
    public GameObject awardNotObj;      // 没有翻开的奖励
    public GameObject awardDengObj;     // 灯光旋转的时候
    public GameObject awardAlreadyObj;  // 已经领取的那个奖励

    public AwardCtrl awardCtrl;         // 奖励板

    public UIParticleEffect turnEffect;
    public UILabel lblReceiveInfo;      // 领取信息

    private TeamDrawInfo drawInfo;
    
    public void SetInfo(int index)
    {
        // Any negative index means an empty slot. Otherwise the index must be within drawList.
        if (index > -1)
        {
            drawInfo = TeamFightingDataCenter.GetFightResultMsg.drawList[index];
        }
        else
        {
            drawInfo = null;
        }

        turnEffect.Play();

        SetObjStatus(false);
        awardAlreadyObj.SetActive(false);
        if (drawInfo != null)
        {
            StartTurnInfo();

            giftTemplateVO giftVo = StaticDataCenter.GetGifTemplateVO(drawInfo.boxId);
            if (giftVo != null)
            {
                // The prize is shown as a single goodie bag whose id is the box id. Without a gift
                // template, only an error is logged.
                RewardData rd = new RewardData() { rewardId = drawInfo.boxId, rewardKind = (int)EItemType.GoodieBag, rewardCount = 1 };
                awardCtrl.SetRewardData(rd, false, false);
            }
            else
            {
                Debug.LogError("boxId is not in giftTemplateVO!");
            }
        }
        else
        {
            SetObjStatus(true);
        }
    }

    public void StartTurn()
    {
        SetObjStatus(true);
        SetReceiveInfo(string.Empty);
    }

    /// <summary>
    /// Unlike StartTurnInfo, any claim with serverId &gt; 0 shows the name and the taken mark here,
    /// including the local player's own claim.
    /// </summary>
    public void TurnOver()
    {
        if (drawInfo != null)
        {
            SetObjStatus(false);

            if (drawInfo.serverId > 0)
            {
                SetReceiveInfo(SystemDataCenter.CombineLadderPlayerName(drawInfo.name, drawInfo.serverId));
                awardAlreadyObj.SetActive(true);
            }
            else
            {
                SetReceiveInfo(string.Empty);
                awardAlreadyObj.SetActive(false);
            }
        }
        else
        {
            SetObjStatus(true);
            SetReceiveInfo(string.Empty);
        }

        turnEffect.Stop();
    }

    private void SetObjStatus(bool status)
    {
        awardNotObj.SetActive(status);
        awardDengObj.SetActive(status);
    }

    private void StartTurnInfo()
    {
        string str = string.Empty;
        // A serverId above 0 marks a claimed box. The local player's own claim, matched on both
        // userId and serverId, hides the mark and leaves the label empty.
        if (drawInfo.serverId > 0)
        {
            // 自己已经翻过一次了
            if (TeamFightingDataCenter.GetFightResultMsg.userId == drawInfo.userId
                && TeamFightingDataCenter.GetFightResultMsg.serverId == drawInfo.serverId)
            {
                awardAlreadyObj.SetActive(false);
            }
            else
            {
                awardAlreadyObj.SetActive(true);
                str = SystemDataCenter.CombineLadderPlayerName(drawInfo.name, drawInfo.serverId);
            }
        }
        SetReceiveInfo(str);
    }

    private void SetReceiveInfo(string name)
    {
        lblReceiveInfo.text = name;
    }
}
