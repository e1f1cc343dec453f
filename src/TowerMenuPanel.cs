/*
 * Keeps one static tower menu that hides itself at Start. ShowMenu shows it over a tower by
 * projecting the tower's world position through the main camera to screen space, then back to
 * world space through the UI camera. Both click handlers only log.
 */
using UnityEngine;

public class TowerMenuPanel : MonoBehaviour
{
    public Camera uiCamera;

    private static TowerMenuPanel _instance;

    void Start()
    {
        _instance = this;
        _instance.gameObject.SetActive(false);
    }

    public static void ShowMenu(Transform towerPoint)
    {
        _instance.gameObject.SetActive(true);
        Vector3 tempV3 = Camera.main.WorldToScreenPoint(towerPoint.position);
        tempV3.z = 0;
        Vector3 tempPos = _instance.uiCamera.ScreenToWorldPoint(tempV3);
        _instance.transform.position = tempPos;
    }

    public static void Hide()
    {
        if (_instance)
        {
            _instance.gameObject.SetActive(false);
        }
    }

    //选择塔类型
    public void OnClickTower(GameObject towerIcon)
    {
        TDDebug.LogUI("OnClickTower");
    }

    //出售塔
    public void OnClickSell()
    {
        TDDebug.LogUI("OnClickSell");
    }

    void OnDestroy()
    {
        _instance = null;
    }
}
