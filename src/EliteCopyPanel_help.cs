/*
 * Shows the help panel and, if opened with a VoidDelegate as first argument, calls it on close;
 * EliteCopyPanel uses this to deal its cards.
 */
using UnityEngine;


public class EliteCopyPanel_help : UIPanelCtrlBase
{
    private VoidDelegate closeEvent;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        if (obj.Length > 0)
        {
            closeEvent = obj[0] as VoidDelegate;
        }
    }

    protected override void _OnClose()
    {
        base._OnClose();
        if (closeEvent != null)
        {
            closeEvent();
        }
    }

}
