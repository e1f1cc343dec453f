/*
 * Renders one ornament as a selectable cell in the bag grid: an icon, a highlight for the selected
 * state and a red point for composite availability. Clicks are passed on by SendMessage to the
 * handler object and method name held by the base class, with this cell as the argument.
 */
using UnityEngine;
public class OrnamentPackItemCtrl : UISuperGridItemCtrl
{
    public UIIconCtrl iconctrl;
    public GameObject selectedBg;

    [HideInInspector]
    public OrnamentDataInfo ornamentData;
    private UISuperGridItemInfo gridItemData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        gridItemData = data;
        ornamentData = (OrnamentDataInfo)data.mDataBase;
        iconctrl.SetOrnamentWithOutName(ornamentData);
        SetSelectedState(gridItemData.bSelectedState);
        
      // The red-point state is fetched from the shared dispatcher under the OrnementCanComposite
      // key. It is hidden first and then re-evaluated, so a recycled cell does not keep a previous
      // cell's red point.
      object[] arr = RedPointManager.GetInstance().eventDispatcher.GetData(EmRedPointType.OrnementCanComposite.ToString());
      UIRedPointOrnementPackItem redPointComponent = gameObject.GetComponent<UIRedPointOrnementPackItem>();
        if (redPointComponent != null)
        {
            redPointComponent.redPointImage.SetActive(false);
            redPointComponent.HandleRedPoint(arr); 
        }
    }

    public override void SetSelectedState(bool selected)
    {
        selectedBg.SetActive(selected);
    }

    public override void OnClick()
    {
        if (handleObject != null && clickFunctionName != null)
        {
            // DontRequireReceiver means a handler without that method is silently ignored rather
            // than logging an error.
            handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
        }
    }
}
