using UnityEngine;

namespace FengBao.View
{
    /// <summary>
    /// A part of a panel that opens and closes with it: OnOpen shows it and keeps the panel it
    /// belongs to, OnClose hides it.
    /// </summary>
    public class UISubView : MonoBehaviour
    {
        [HideInInspector]
        public UIPanelCtrlBase parentPanel;

        public virtual void OnOpen(UIPanelCtrlBase parentPanel, params object[] obj)
        {
            this.parentPanel = parentPanel;
            gameObject.SetActive(true);
        }

        public virtual void OnClose()
        {
            gameObject.SetActive(false);
        }
    }
}
