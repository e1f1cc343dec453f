/*
 * Shows a dialog that holds one callback. A click on ClickHander runs that callback once, hides
 * the dialog and moves both panels back to fixed positions.
 */
using UnityEngine;

public class HaremInteractDialog : MonoBehaviour {

    public  Transform topPanel;
    public Transform bomPanel;
    public UIAnimManager animg;

    public UIEventListener ClickHander;

    System.Action callBack;

    // Use this for initialization
    void Start ()
    {
        ClickHander.onClick = ClosePanel;
    }
	
	public void ShowPanel(System.Action cb) {
        gameObject.SetActive(true);
        callBack = cb;
    }

	public void ClosePanel(GameObject go)
    {
        if (callBack != null)
        {
            callBack();
            // Cleared so that a second close without a new ShowPanel does not run the callback
            // again.
            callBack = null;
        }
        gameObject.SetActive(false);
        topPanel.localPosition = new Vector3(0,90f,0);
        bomPanel.localPosition = new Vector3(-160f, 0, 0);
    }
}
