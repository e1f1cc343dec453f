/*
 * One page button in the mine page strip. It shows its one-based number and lights when selected.
 * On click it lights itself among the grid's buttons and asks the main panel to load that page.
 */
using UnityEngine;

/// <summary>
/// 资源地翻页控件的类
/// </summary>
public class SinglePageInfo : MonoBehaviour
{

    /// <summary>
    /// 点击事件监听
    /// </summary>
    public UIEventListener ClickPage;
    /// <summary>
    /// 选中时候精灵
    /// </summary>
    public GameObject lightIcon;
    /// <summary>
    /// 未选中时候背景脂精灵
    /// </summary>
    public GameObject darkIcon;
    /// <summary>
    /// 页号
    /// </summary>
    public UILabel numLabel;
    public UIGrid grid;
    public GrabMinePanle grabMinePanel;

    public MinePageContainer mineContainer;

    public int currentdata = 0;

    public Transform pos;

    public void UpdataitemInfo(GameObject go, int i, int selNum)
    {
        this.currentdata = i;
        go.name = i.ToString();
        numLabel.text = (i + 1).ToString();

        // 选中资源节点
        SelectPage(selNum);
        // Parses the clicked object's name as the page index, so buttons must be named by index; a
        // non-numeric name does nothing.
        ClickPage.onClick = (obj) =>
        {
            int index = 0;
            if(!int.TryParse(obj.name,out index))
            {
                return;
            }
            for (int j = 0; j < grid.transform.childCount; j++)
            {
                Transform curTran = grid.GetChild(j);
                bool isLight = curTran.name.Equals(obj.name);
                curTran.GetComponent<SinglePageInfo>().SetStatusIcon(isLight);
            }
            grabMinePanel.RefreshInfoByClickPageNum(index + 1);
        };

    }

    public void SelectPage(int selNum)
    {
        // selNum is one-based, with 0 meaning the first page; e.g. 3 lights the button whose
        // currentdata is 2. The panel and turn arrows are refreshed even when this button is not
        // selected.
        int pageNum = selNum == 0 ? 0 : selNum - 1;
        bool chooseResult = currentdata.Equals(pageNum);
        SetStatusIcon(chooseResult);
        grabMinePanel.RefreshInfoByClickPageNum(pageNum + 1);
        mineContainer.SetTurnBtnUsp((pageNum + 1));
    }

    public void SetStatusIcon(bool isLight)
    {
        lightIcon.SetActive(isLight);
        darkIcon.SetActive(!isLight);
    }


}
