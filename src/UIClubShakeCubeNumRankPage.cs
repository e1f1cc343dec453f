/*
 * Shows a rank list of ClubDiceRoleBean entries in a grid. Opening the panel makes it visible and
 * rebuilds the grid from the given list; closing only hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIClubShakeCubeNumRankPage : MonoBehaviour {

    public UISuperGrid gridRank;
    public GameObject prefabRankItem;

    public void OpenPanel(List<ClubDiceRoleBean> rankMsg)
    {
        gameObject.SetActive(true);
        RefreshRankGrid(rankMsg);
    }
    public void ClosePanel()
    {
        gameObject.SetActive(false);
    }
    public void RefreshRankGrid(List<ClubDiceRoleBean> rankMsg)
    {
        // The grid is cleared before it is filled, so each refresh shows only the entries in
        // rankMsg.
        gridRank.ClearObjList(true);
        gridRank.SetInfoList<ClubDiceRoleBean>(rankMsg,prefabRankItem,false,false);
    }
}
