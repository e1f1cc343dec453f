/*
 * Fills the active-friends tab with yesterday's and today's active counts and a grid of reward
 * rows. OpenThisPanel shows the page, asks the server for action counts, and registers three data
 * callbacks; CloseThisPanel hides it and removes those same three. The callbacks read their values
 * from InviteDataCenter rather than from their arguments.
 */
using UnityEngine;

namespace FengBao.View
{
    /// <summary> 活跃好友分页 </summary>
    public class InviteActiveFriendUIPage :MonoBehaviour {

        public UISuperGrid activeFriendGrid;
        public GameObject prefabActiveFriendItem;
        public UILabel lblLastActiveNum;
        public UILabel lblTodayActiveNum;

        public void OpenThisPanel()
        {
            gameObject.SetActive(true);

            ShareCGMessage.CG_Get_ActionCount (true);
            // Count info drives both the labels and the grid, because each row's button state
            // depends on yesterday's count.
            DynamicDataCenter.RequestData(EmDataType.InviteActiveCountInfo, this.SetActiveFriendInfo, true);
            DynamicDataCenter.RequestData(EmDataType.InviteActiveCountInfo, this.UpdateActiveFriendGridUI, true);
            DynamicDataCenter.RequestData(EmDataType.InviteActiveMainInfo, this.UpdateActiveFriendGridUI, true);
        }

        public void CloseThisPanel()
        {
            gameObject.SetActive(false);

            // Each removal matches one registration in OpenThisPanel; a registration added there
            // needs its removal added here.
            DynamicDataCenter.RemoveCallBack(EmDataType.InviteActiveCountInfo, this.SetActiveFriendInfo);
            DynamicDataCenter.RemoveCallBack(EmDataType.InviteActiveCountInfo, this.UpdateActiveFriendGridUI);
            DynamicDataCenter.RemoveCallBack(EmDataType.InviteActiveMainInfo, this.UpdateActiveFriendGridUI);
        }

        /// <summary>
        /// The params are ignored; the label values come from InviteDataCenter.actionCountInfo.
        /// </summary>
        private void SetActiveFriendInfo(params object[] obj)
        {
            this.lblLastActiveNum.text = InviteDataCenter.actionCountInfo.yestodayactivecount.ToString();
            this.lblTodayActiveNum.text = InviteDataCenter.actionCountInfo.todayactivecount.ToString();
        }

        private void UpdateActiveFriendGridUI(params object[] obj)
        {
            // Rebuilds every row from activeTemplateVOLst, so each row's SetInfo runs again
            // against the current counts.
            activeFriendGrid.SetInfoList(InviteDataCenter.activeTemplateVOLst, prefabActiveFriendItem, false, false);
        }
    }
}
