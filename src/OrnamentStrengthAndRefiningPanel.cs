/*
 * Hosts the strengthen and refining tabs and keeps one static instance while it exists. Open,
 * resume, close, refine-success and swipe events are forwarded to the child panels, and only one
 * tab is open at a time.
 */
using UnityEngine;

public class OrnamentStrengthAndRefiningPanel : UIPanelCtrlBase
{
	public static OrnamentStrengthAndRefiningPanel instance;

    // 强化、精炼两个tab对应的Panel
	public OrnamentRefiningPanel refiningPanel;
    public OrnamentStrengthPanel strengthPanel;

	// 当前显示的饰品数据
    private OrnamentDataInfo curShowData;

	private void Awake()
	{
        // Set in Awake and cleared in OnDestroy, so other code can reach this panel only while it
        // exists.
        OrnamentStrengthAndRefiningPanel.instance = this;
	}

	private void OnDestroy()
	{
        OrnamentStrengthAndRefiningPanel.instance = null;
	}


	// 打开面板，根据参数显示强化或精炼界面
	protected override void _OnOpen(params object[] obj)
	{
        base._OnOpen(obj);
		if (obj != null)
		{
			// Expects the ornament at index 0 and the tab id at index 1; a shorter non-null array
			// opens neither tab.
			if (obj.Length >= 2)
			{
                this.curShowData = (OrnamentDataInfo)obj[0];
                OpenSelectedPanel((int)obj[1]);
			}
		}
		else
		{
            // With no arguments, the first non-exp bag ornament opens on tab 0.
            this.curShowData = OrnamentDataCenter.GetFirstShiPingsInBagExcludeExp();
			OpenSelectedPanel(0);
		}
	}

    // 继续刷新精炼界面
	protected override void _OnResume()
	{
        // Only the refining tab is refreshed on resume.
        this.refiningPanel.ResumeExecute();
	}

    // 关闭两个子Panel
	protected override void _OnClose()
	{
        this.refiningPanel.ClosePanel();
        this.strengthPanel.ClosePanel();
	}

    // 精炼成功的回调
    public void OrnamentRefineUped(OrnamentsInfo oldData, OrnamentsInfo newData)
	{
        // The success dialog is forwarded only while the refining tab is visible.
        if (this.refiningPanel.gameObject.activeSelf)
        {
            this.refiningPanel.OrnamentRefineUped(oldData, newData);
        }
	}

	// 这两个方法是点击切换tab，打开这两个panel，同时设置饰品数据的方法
	public void OpenSelectedPanel(int selectedId)
	{
		// 0 opens strengthen; any other value opens refining.
		if (selectedId == 0)
		{
			this.OpenStrengthPanel(this.curShowData);
		}
		else
		{
			this.OpenRefiningPanel(this.curShowData);
		}
	}

	private void OpenStrengthPanel(OrnamentDataInfo data)
	{
		this.strengthPanel.OpenAndSetData(data);
		this.refiningPanel.ClosePanel();
	}

	private void OpenRefiningPanel(OrnamentDataInfo data)
	{
		this.strengthPanel.ClosePanel();
		this.refiningPanel.OpenAndSetData(data);
	}

    // 左右滑动切换当前打开的panel里的饰品
    public void  OnSlide(EmSlideDirection direction)
	{

		// A left swipe moves to the next ornament and a right swipe to the previous one, in
		// whichever tab is active.
		if (direction == EmSlideDirection.left)
		{
			if (this.refiningPanel.gameObject.activeSelf)
			{
				this.refiningPanel.OnNextEquipBtnClicked();
			}

			if (this.strengthPanel.gameObject.activeSelf)
			{
				this.strengthPanel.OnNextEquipBtnClicked();
			}

		}
		else if (direction == EmSlideDirection.right)
		{
			if (this.refiningPanel.gameObject.activeSelf)
			{
				this.refiningPanel.OnPreEquipBtnClicked();
			}

			if (this.strengthPanel.gameObject.activeSelf)
			{
				this.strengthPanel.OnPreEquipBtnClicked();
			}
		}
	}
}
