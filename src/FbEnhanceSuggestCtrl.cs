/*
 * Renders a suggestion entry that links to a function panel in the city. GetAndSetOpenState
 * enables the button and its collider only when the role has opened the function for functionType.
 * When the function is locked, it shows the required level from the function template, and in both
 * cases it returns the open state. OnBtnGotoClicked maps functionType to a city panel path, sets
 * that path as the panel to open on scene change, and starts the city scene.
 */
using UnityEngine;

/// <summary>
/// 强化建议选项控制器 Fb 副本
/// </summary>
public class FbEnhanceSuggestCtrl : MonoBehaviour 
{
    const string GO_TO_Hero = "City/HeroPanel";
    const string GO_TO_Smithy = "City/EquipmentBuildPanel";
    const string GO_TO_TreeOfProphet = "City/DirectionalRecruitEntranceUIpanel";
    const string GO_TO_CreationArray = "City/HeroCompoundPanel";

    const EmFunctionID FUNC_ID_Hero = EmFunctionID.Hero;
    const EmFunctionID FUNC_ID_Smithy = EmFunctionID.Smithy;
    const EmFunctionID FUNC_ID_TreeOfProphet = EmFunctionID.TreeOfProphet;
    const EmFunctionID FUNC_ID_CreationArray = EmFunctionID.CreationArray;


    public EmFunctionID functionType;
    public UIButton3 button;
    public UILabel lblOpenDes;
    public UILabel lblName;
    
    string goToPanel;
    BoxCollider boxc;

    /// <summary>
    /// Fetches the button and collider from this GameObject on first use when they are not
    /// assigned, and keeps them for later calls.
    /// </summary>
    public   bool GetAndSetOpenState()
    {
        if(button==null)
        {
            button = this.GetComponent<UIButton3>();
        }
        if(boxc==null)
        {
            boxc = this.GetComponent<BoxCollider>();
        }
        NewFunctionTemplateVO tempvo = null;
        button.isEnabled = RoleDataCenter.IsFunctionOpened((int)functionType);       
        // The collider follows the button, so a locked entry takes no clicks.
        boxc.enabled = button.isEnabled;
        if (button.isEnabled)
        {
            lblOpenDes.gameObject.SetActive(false);
            lblName.gameObject.SetActive(true);           
        }
        else
        {           
            // The template is looked up only for a locked function; when none is found, the label
            // is shown with its existing text.
            tempvo = NewFunctionTemplateVODataCenter.GetTemplateVO((int)functionType, true);
            lblOpenDes.gameObject.SetActive(true);
            if (tempvo != null)
            {
                lblOpenDes.text = "Requires Lv." + tempvo.openLv;
            }
            // The name label is shown in both states, and only the unlock text changes with the
            // state.
            lblName.gameObject.SetActive(true);
        }
      
        return button.isEnabled;
    }

    public void OnBtnGotoClicked()
    {
        // Only these four function types map to a city panel path.
        switch(functionType)
        {
            case EmFunctionID.Hero:
                goToPanel = GO_TO_Hero;
                break;
            case EmFunctionID.Smithy:
                goToPanel = GO_TO_Smithy;
                break;
            case EmFunctionID.TreeOfProphet:
                goToPanel = GO_TO_TreeOfProphet;
                break;
            case EmFunctionID.CreationArray:
                goToPanel = GO_TO_CreationArray;
                break;
            default:
                break;
        }

        // The target panel is set before StartCityScene so the scene change can open it.
        Main.SetChangeScenePanel(goToPanel);

        Main.StartCityScene();
    }
}
