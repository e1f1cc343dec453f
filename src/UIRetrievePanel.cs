/*
 * Container for the retrieve screens. Opening shows the hero split tab with the sub panel hidden
 * and resuming shows the money bar. Closing releases the pending split list, closes the hero tab
 * and hides the money bar.
 */
using UnityEngine;

public class UIRetrievePanel : UIPanelCtrlBase
{	
	///上方主界面	
	public UIRetrieveTab content1;
	
	///动画
	public UIParticleEffect frontEffect;
	public UIParticleEffect backEffect;
	
	///子界面
	public GameObject mainPanelGo;
	public GameObject subPanelGo;	
	
	///上方界面-拆分界面	
	public UIRetrieveHeroSplitPanel heroPanel;
	
	protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
		ShowMainPanel();
    }
	
	protected override void _OnResume()
	{
		base._OnResume();
		UIMoneyPanel.ShowMoney(this, EItemType.NormalItem, 1003);	
	}
	
	protected override void _OnClose()
    {        
		base._OnClose();
		RetrieveDataCenter.ReleaseSplitList();

		heroPanel.OnClose();
        UIMoneyPanel.HideMoney();
    }
	  
	public void ShowMainPanel()
	{
		heroPanel.OnOpen();
		subPanelGo.SetActive(false);		
	}
	
	public void ShowSubPanel()
	{
		// The main panel is not hidden here; it stays active beneath the sub panel.
		subPanelGo.SetActive(true);		
	}
}
