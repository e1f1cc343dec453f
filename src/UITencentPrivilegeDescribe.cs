/*
 * Shows an activity's description panel, joining every item's progress text into one label with
 * one item per line.
 */
using UnityEngine;

public class UITencentPrivilegeDescribe : MonoBehaviour
{
    public UIScrollView textScrollView = null;
    public UILabel lblNotice = null;

	public void OnOpen (OperationActiviyData data)
	{
        if (data == null)
        {
            // A null data returns before activation, so the panel's active state is unchanged.
            return;
        }
		gameObject.SetActive(true);
		textScrollView.ResetPosition();
        if (data.activityItemDetail.activityItemBeanList.Count > 0)
        {
            lblNotice.text = data.activityItemDetail.activityItemBeanList[0].progress;
        }
        string txt = string.Empty;
        for(int i = 0 ; i < data.activityItemDetail.activityItemBeanList.Count ; ++i)
        {

            ActivityItemBean substr = data.activityItemDetail.activityItemBeanList[i];

            // Each progress ends with a newline, so two items "a" and "b" give "a\nb\n".
            txt += (substr.progress + "\n");
        }

        lblNotice.text = txt;
	}

	public void OnClose()
	{
		gameObject.SetActive(false);
	}
}
