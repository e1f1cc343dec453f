/// <summary>
/// One entry of a super list: the data it shows and the item control now showing it, if any
/// (UISuperListItemCtrl.InitCtrl attaches and detaches).
/// </summary>
public class UISuperListItemInfo
{
    public object mDataBase;
    public bool bSelectedState = false;
    public UISuperListItemCtrl attachedCtrl;

    public void Attach(UISuperListItemCtrl ctrl)
    {
        attachedCtrl = ctrl;
    }

    public void Detach(UISuperListItemCtrl ctrl)
    {
        if (attachedCtrl == ctrl)
        {
            attachedCtrl = null;
        }
    }
}
