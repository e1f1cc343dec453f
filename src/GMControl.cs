/*
 * Shows a command text panel and sends its input to the current game server as an HTTP request.
 * OnSendMsgBtnClicked builds the address through GetUrl and hands it to NetService; empty input is
 * only logged.
 */
using UnityEngine;

public class GMControl : MonoBehaviour
{
    
    public GameObject				objGmPanel;
    public UIInput					inputSendMsg;	

    public void OnGmBtnClicked(){                       

        objGmPanel.SetActive(!objGmPanel.activeInHierarchy);
    }

    public void OnSendMsgBtnClicked() {
        if (!string.IsNullOrEmpty( inputSendMsg.label.text ) ) {

            NetService.instance.StartNewCoroutine(GetUrl(inputSendMsg.label.text), null, false, false);
            
        } else {

            Debug.LogError( "Please Input content" );

        }        
    }
    
    public string GetUrl(string str) {
        string url = null;
        GameServerVO gsVo = LevelManagerLogin.GetEffectServerInfo();

		// With no server info from LevelManagerLogin, GetUrl returns null, and that null is what
		// gets passed on to NetService.
		if (gsVo != null) 
        {
                // Only these eight characters are percent-encoded; e.g. "add item" becomes
                // "add%20item" in the command query parameter.
                str = str.Replace(" ", "%20")      //url编码
                               .Replace("!", "%21")
                               .Replace("&", "%26")
                               .Replace("/", "%2F")
                               .Replace(":", "%3A")
                               .Replace("=", "%3D")
                               .Replace("?", "%3F")
                               .Replace("~", "%7E");
                url = string.Format("http://{0}:{1}/gmCommand?uid={2}&command={3}", gsVo.url, gsVo.port, LevelManagerLogin.userID, str);       
        }

        return url;
	}   
}
