/*
 * Runs a row of toggle tabs in which currentTab holds the 1-based selected tab and 0 means none is
 * selected. Every click, and every time the row is shown, reports the resulting value to
 * handleObject by SendMessage with handleFunction.
 */
using UnityEngine;

public class UIBagBottomTabCtr : MonoBehaviour
{
	public GameObject handleObject;

	public string handleFunction;

	public UITabCellCtrl[] bottomTabs;

	[HideInInspector]
	public int currentTab;

	public bool AllCheckOff = true;

	private void Awake()
	{
		for (int i = 0; i < this.bottomTabs.Length; i++)
		{
			this.bottomTabs[i].index = i + 1;
			this.bottomTabs[i].Select(false);
		}
	}

	public void ShowBottom(bool show)
	{
		base.gameObject.SetActive(show);
		if (show)
		{
			// Showing the row always clears the selection and reports 0.
			if (this.currentTab > 0)
			{
				this.bottomTabs[this.currentTab - 1].Select(false);
			}
			this.currentTab = 0;
			if (this.handleObject != null)
			{
				this.handleObject.SendMessage(this.handleFunction, this.currentTab);
			}
		}
	}

	/// <summary>
	/// With AllCheckOff set, clicking the selected tab deselects it and reports 0. Without it, the
	/// tab stays selected and its index is reported again.
	/// </summary>
	public void OnCellClicked(int index)
	{
		if (this.currentTab == 0)
		{
			this.bottomTabs[index - 1].Select(true);
			this.currentTab = index;
		}
		else if (index == this.currentTab)
		{
			this.bottomTabs[index - 1].Select((!this.AllCheckOff) ? true : false);
			this.currentTab = ((!this.AllCheckOff) ? this.currentTab : 0);
		}
		else
		{
			this.bottomTabs[this.currentTab - 1].Select(false);
			this.bottomTabs[index - 1].Select(true);
			this.currentTab = index;
		}
		if (this.handleObject != null)
		{
			this.handleObject.SendMessage(this.handleFunction, this.currentTab);
		}
	}
}
