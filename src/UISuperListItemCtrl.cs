/*
 * Binds a list item control to an item info object and forwards clicks to a handler object by
 * sending a named message.
 */
using UnityEngine;

public class UISuperListItemCtrl : MonoBehaviour {

	public UISuperListItemInfo itemInfo;
	
	public GameObject handleObject;
	public object clickFunctionName;
	public int infoIndex = -1;
	public void SetCallback(GameObject handle,object clickFunc)
	{
		handleObject =  handle;
		clickFunctionName = clickFunc;
	}
	public void Show(bool  show)
	{
		gameObject.SetActive(show);
	}
	public virtual void OnClick()
	{
		if(handleObject != null &&  clickFunctionName != null )
		{
			// The cast needs clickFunctionName to hold a string, and a handler without that method
			// is silently ignored.
			handleObject.SendMessage((string)clickFunctionName,this, SendMessageOptions.DontRequireReceiver);
		}
	}
    public virtual void InitCtrl(int index, UISuperListItemInfo info)
    {
		infoIndex = index;
        // Detaches from the previous info first, so a reused control stays attached to only one
        // info.
        if(itemInfo != null)
        {
            itemInfo.Detach(this);
        }
        itemInfo = info;
        if (itemInfo != null)
        {
            itemInfo.Attach(this);
        }
    }
	public virtual void Select(bool sel)
	{
		
	}
}
