/*
 * Tracks the selected difficulty tab and tells UIFbLevelPanel when it changes. Tab indices 0, 1
 * and 2 map to normal, elite and nightmare, and the last two are gated by function unlocks.
 */
using UnityEngine;

public class FbLevelSwithDifficultyCtrl : MonoBehaviour 
{
	public UIFbLevelPanel uiFbLevelPanel;
	public UIAnimTabCtrl uiTabCtrl;
	public UIButton3 uiBtnSpecial;
	public UIButton3 uiBtnNightmare;

	EmFbDifficulty curSelect;

	/// <summary>
	/// curSelect is set before the tab is selected, so a handler reached afterwards for the same
	/// difficulty sees no change and does not notify the panel. The tab index is the enum value
	/// minus one.
	/// </summary>
	public void Init(EmFbDifficulty d)
	{
		if(null != uiBtnSpecial)
		{
			uiBtnSpecial.SetState( RoleDataCenter.IsFunctionOpened((int)EmFunctionID.EmFuncBattleSpecial));
		}

		if (uiBtnNightmare) {
			uiBtnNightmare.SetState(RoleDataCenter.IsFunctionOpened((int)EmFunctionID.EmFuncBattleNightmare));
		}

		SetDifficulty( d );

		uiTabCtrl.SelectTab( (int)d-1 );
	}

	public void OnTabSelected( int index )
	{
		if( index == 0 )
		{
			OnBtnGoToNormalClicked();
		}
		else if( index == 1 )
		{
			OnBtnGoToSpecialClicked();
		}
		else
		{
			OnBtnGoToNightmareClicked();
		}
	}


	/// <summary>
	/// Elite and nightmare tabs pass only if IsFunctionOpenedAndShowTips reports them unlocked;
	/// normal always passes.
	/// </summary>
	public void CheckTabCanSelected( int index )
	{
		if( index == 1 )
		{
			if( !RoleDataCenter.IsFunctionOpenedAndShowTips((int)EmFunctionID.EmFuncBattleSpecial, false))
			{
				return;
			}
		}
		else if (index == 2) {
			if(!RoleDataCenter.IsFunctionOpenedAndShowTips((int)EmFunctionID.EmFuncBattleNightmare, false))
			{
				return;
			}
		}

		uiTabCtrl.SelectTab( index );
	}

	public void SetDifficulty( EmFbDifficulty d )
	{
		curSelect = d;
	}

	public void OnBtnGoToNormalClicked()
	{
		if( curSelect == EmFbDifficulty.Normal )
		{
			return ;
		}
		SetDifficulty( EmFbDifficulty.Normal );
		uiFbLevelPanel.OnSelectedDifficultyChanged( curSelect );
	}

	public void OnBtnGoToSpecialClicked()
	{
		if( curSelect == EmFbDifficulty.Elite )
		{
			return ;
		}
		SetDifficulty( EmFbDifficulty.Elite );
		uiFbLevelPanel.OnSelectedDifficultyChanged( curSelect );
	}

	public void OnBtnGoToNightmareClicked()
	{
		if( curSelect == EmFbDifficulty.Nightmare )
		{
			return ;
		}
		SetDifficulty( EmFbDifficulty.Nightmare );
		uiFbLevelPanel.OnSelectedDifficultyChanged( curSelect );
	}
}
