/*
 * Shows one equipment card, or a comparison of a worn item and a new one, using two
 * EquipmentDetailPanel children in a UIGrid. _OnOpen reads the arguments, and SetData refreshes
 * the cards and routes their clicks to OnDetailClick. OnDetailClick closes the panel and forwards
 * to the GameObject and method set by SetCallback. The panel stays transparent for 0.1 seconds
 * before alpha returns to 1.
 */
using UnityEngine;
using System.Collections;

public class UIEquipDetailPanel : UIPanelCtrlBase
{
    public EquipmentDetailPanel detailPanel1;
    public EquipmentDetailPanel detailPanel2;

    public Transform detailGrid;

    private EquipDataInfo newEquip;
    private EquipDataInfo currentEquip;
    private HeroData heroData;

    private GameObject handle;
    private string handleFunc;

    /// <summary>
    /// obj[0] is either an EquipDataInfo or a boxed int template ID, which is wrapped in a new
    /// EquipDataInfo; an unknown ID returns early. obj[1] is the worn item to compare against and
    /// obj[2] is the hero.
    /// </summary>
    protected override void _OnOpen(params object[] obj)
    {
        if (obj == null || obj.Length == 0)
        {
            return;
        }

        //打开时先隐藏  0.1秒后再显示
        gameObject.GetComponent<UIPanel>().alpha = 0;
        ClearCache();

        newEquip = obj[0] as EquipDataInfo;

        if (newEquip == null)
        {
            int id = (int)obj[0];
            EquipTemplateVO ep = EquipTemplateVODataCenter.GetTemplateVO(id);
            if (ep == null)
            {
                return;
            }
            newEquip = new EquipDataInfo();
            newEquip.equipTemplateVO = ep;
        }
        if (obj.Length >= 2)
        {
            currentEquip = obj[1] as EquipDataInfo;
        }
        if (obj.Length >= 3)
        {
            heroData = obj[2] as HeroData;
        }
        SetData();
        StartCoroutine(WaitSetGameObjectAlpah(1));

    }

    protected override void _OnClose()
    {
        base._OnClose();
        ClearCache();
    }

    private void SetData()
    {
        if (newEquip == null)
        {
            return;
        }
        detailPanel1.transform.localPosition = Vector3.zero;
        detailPanel2.transform.localPosition = Vector3.zero;
        if (currentEquip == null)
        {
            detailPanel1.transform.SetParent(detailGrid);
            detailPanel2.transform.SetParent(detailGrid.parent);
            detailPanel2.gameObject.SetActive(false);
            // Single-card mode uses RefreshDetail's defaults, so no action buttons show until
            // SetBottomBtn is called.
            detailPanel1.RefreshDetail(newEquip, heroData);
            detailPanel1.SetCallBack(gameObject, "OnDetailClick");
        }
        else
        {
            detailPanel1.transform.SetParent(detailGrid);
            detailPanel2.transform.SetParent(detailGrid);
            detailPanel2.gameObject.SetActive(true);
            detailPanel1.RefreshDetail(currentEquip, heroData,-1,-1);
            detailPanel2.RefreshDetail(newEquip, heroData,-1,-1);
            
            detailPanel1.SetCallBack(gameObject, "OnDetailClick");
            detailPanel2.SetCallBack(gameObject, "OnDetailClick");

            StartCoroutine(waitRefreshPos());
        }
        detailGrid.GetComponent<UIGrid>().Reposition();

        // Clears any earlier callback, so SetCallback must be called after the panel is opened.
        handle = null;
    }

    System.Collections.IEnumerator waitRefreshPos(){

        // Waiting until the end of the frame lets both widgets take their new heights. The shorter
        // card is then raised by half the difference; for example, heights 1094 and 1046 lift the
        // second card by 24.
        yield return new WaitForEndOfFrame();

        float moveDis = Mathf.Abs(detailPanel1.widget.localSize.y - detailPanel2.widget.localSize.y);
        if (detailPanel1.widget.localSize.y > detailPanel2.widget.localSize.y)
        {
            detailPanel2.transform.localPosition = new Vector3(detailPanel2.transform.localPosition.x, moveDis / 2, 0);
        }
        else if (detailPanel1.widget.localSize.y < detailPanel2.widget.localSize.y)
        {
            detailPanel1.transform.localPosition = new Vector3(detailPanel1.transform.localPosition.x, moveDis / 2, 0);
        }
    }

    IEnumerator WaitSetGameObjectAlpah(float val, float waitTime = 0.1f)
    {
        yield return new WaitForSeconds(waitTime);
        gameObject.GetComponent<UIPanel>().alpha = val;
    }

    public void SetBottomBtn(EquipmentDetailPanel panel, int btn1 = -1, int btn2 = -1)
    {
        panel.SetBottomButtons(btn1, btn2);
    }

    //收到子对象的点击反馈
    public void OnDetailClick()
    {
        CloseClick();
        if (handle != null && handleFunc != null)
        {
            handle.SendMessage(handleFunc, this);
        }
    }

    public void SetCallback(GameObject handle, string func)
    {
        this.handle = handle;
        this.handleFunc = func;
    }

    private void ClearCache()
    {
        newEquip = null;
        currentEquip = null;
        heroData = null;
    }
}
