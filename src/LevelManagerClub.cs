/*
 * Runs the club scene: it opens the club panels, builds NPC models at the level's function-NPC
 * marks, and maps club building taps to panels or server requests. During file collection,
 * GetMainFilesToBeDownload starts one asynchronous load for each mark. CreateModel places each
 * loaded model and stores it in modelList, and Release destroys those models and drops the asset
 * references. Building taps must pass a GM switch check and a club-function check before the
 * switch runs. ExitClub and IsFirstTimeEnterClub are helpers for leaving the club and for a
 * one-time first-visit check.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelManagerClub : LevelManagerBase
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy.
    /// </summary>
    public static LevelManagerClub instance = null;
	
	public bool isStartLevelOver;

    /// <summary>
    /// Holds the NPC models built by CreateModel, so Release can destroy them.
    /// </summary>
    List<GameObject> modelList = new List<GameObject>();

    void Awake()
    {
        instance = this;

    }

    void OnDestroy()
    {
        instance = null;
    }

    public override void InitUIPanel()
    {
        if (UIPanelManagerLocal.instance != null)
        {
            UIPanelManagerLocal.Release();
        }
    }

    /// <summary>
    /// The models are destroyed before the null levelInfo check. When levelInfo is null, the
    /// per-mark asset references and the display models are not released.
    /// </summary>
    public override void Release(bool half = false)
    {
        base.Release(half);

        foreach (GameObject go in modelList)
        {
            Destroy(go);
        }
        modelList.Clear();

        if (levelInfo == null)
        {
            return;
        }
        for (int i = 0; i < levelInfo.funcNpcMarkList.Count; i++)
        {
            AssetBundleLoader.RemoveAssetRefCount(levelInfo.funcNpcMarkList[i]);
        }
        if (DisplayModelManager.instance)
        {
            DisplayModelManager.Release();
        }
    }

    /// <summary>
    /// Opens the two club panels only when the scene is the club. Otherwise start-over is reported
    /// at once.
    /// </summary>
    public override void StartLevel()
    {
        if (Main.IsInClub())
        {
            isStartLevelOver = false;
            UIPanelManagerLocal.instance.OpenPanel("Club/ClubMainUIPanel");
            UIPanelManagerLocal.instance.OpenPanel("Club/SceneUIPanelClub");
        }
        else
        {
            isStartLevelOver = true;
        }
    }

    public override bool StartLevelOver()
    {
        return isStartLevelOver;
    }

    /// <summary>
    /// NPC loading starts here, after the base collects its files, so models are requested while
    /// the level loads.
    /// </summary>
    public override void GetMainFilesToBeDownload()
    {
        base.GetMainFilesToBeDownload();

        CreateNpc();

    }

    public override void InitLevelAttData()
    {
        base.InitLevelAttData();


    }



    /// <summary>
    /// Null marks are skipped. Each other mark starts its own asynchronous load, and CreateModel
    /// runs once per finished load.
    /// </summary>
    public void CreateNpc()
    {
        foreach (FunctionNpcMark mark in levelInfo.funcNpcMarkList)
        {
            if (mark != null)
            {
                string assetBundleName = InstanceMarkManager.GetClubNPCAssetBundleNameByMark(mark);
                AssetBundleLoader.GetInstance().LoadAssetMark(mark, CreateModel);
            }
        }
    }
    /// <summary>
    /// The spawn position from this transform is replaced when the model is made a child of the
    /// mark and its local transform is reset. This puts the model exactly on the mark at the mark's
    /// scale.
    /// </summary>
    void CreateModel(InstanceMark mark)
    {
        Object model = AssetBundleLoader.assets[mark.mainAsset];
        GameObject modelObj = (GameObject)Instantiate(model, transform.position, transform.rotation);
        modelObj.transform.parent = mark.transform;
        modelObj.transform.localPosition = new Vector3(0, 0, 0);
        modelObj.transform.localRotation = Quaternion.identity;
        modelObj.transform.localScale = Vector3.one;
        // Uses an existing AnimationController under the mark or adds one, then loops
        // ZhanDouDaiJi01 at speed 1.
        AnimationController ac = mark.gameObject.GetComponentInChildren<AnimationController>();
        if (ac == null)
        {
            ac = mark.gameObject.AddComponent<AnimationController>();
        }
        ac.PlayAni(AniType.ZhanDouDaiJi01, 1f);
        modelList.Add(modelObj);

        // Child objects whose names contain "zhanshi" or "fumo" are switched off on every NPC
        // model.
        Transform[] arms = modelObj.GetComponentsInChildren<Transform>();
        for (int i = 0; i < arms.Length; i++)
        {
            GameObject arm = arms[i].gameObject;
            if (arm.name.Contains("zhanshi") || arm.name.Contains("fumo"))
            {
                arm.SetActive(false);
            }
        }
        // Reading .material gives each renderer its own material instance, so the shader swap
        // affects only this model. Shadows are turned off on all skinned renderers.
        SkinnedMeshRenderer[] r = modelObj.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach(SkinnedMeshRenderer block in r)
        {
            if(block.material.shader.name =="Actor/Fantasy")
            {
                block.material.shader = Shader.Find("Actor/RGB+Spec-Unlit");
            }
            block.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            block.receiveShadows = false;
        }

    }
	
	
    /// <summary>
    /// A GM-disabled function does nothing. A club function that is not opened shows the template's
    /// clickTips text when a template exists, and then stops.
    /// </summary>
    protected override void OnBuildingFunctionCall(EmBuildingName buildingName, int functionID)
    {
        if (FunctionOpenMgr.CheckFunctionOffByGM(functionID))
        { 
            return;
        }
        if (!ClubDataCenter.IsClubFunctionOpened(functionID))
        {
            ClubFunctionTemplateVO vo = ClubFunctionTemplateVODataCenter.GetTemplateVO(functionID);
            if (vo != null)
            {
                UIPopTipsManager.PopText(StormLocalization.Get(vo.clickTips),true,"ffffff");
            }
            return;
        }
		switch (buildingName)
        {
            case EmBuildingName.None:
                break;
            case EmBuildingName.ClubHall:
                UIPanelManagerLocal.instance.OpenPanel("Club/ClubInfoPanel");
                break;
            case EmBuildingName.ClubTreasury:
                UIPanelManagerLocal.instance.OpenPanel("City/CombineShopPanel", CombineShopType.CLUBSHOP);
                break;
            case EmBuildingName.ClubContribution:

                // Sends the role's clubId rather than opening a panel.
                ClubCGMessage.CG_Get_Contribute_State(RoleDataCenter.roleInfoData.roleInfoBean.clubId);
                break;
            case EmBuildingName.ClubInstance:
                UIPanelManagerLocal.instance.OpenPanel("Club/ClubWorldBossUIPanel");
                break;
            case EmBuildingName.ClubRedEnvelope:
                UIPanelManagerLocal.instance.OpenPanel("Club/ClubRedPacket");
                break;
            case EmBuildingName.ClubShakeDice:
				 UIPanelManagerLocal.instance.OpenPanel("Club/ShakeDicePanel");
                break;
            // ClubFight has no action.
            case EmBuildingName.ClubFight:

                break;
            case EmBuildingName.ClubNotice:
                ClubNoticeCtrl.ShowNotice();
                break;
            // Club war also checks function 115's GM switch on its own. It opens only when
            // ClubWarDataCenter reports it open, and otherwise shows a localized tip.
            case EmBuildingName.ClubWar:
                if (FunctionOpenMgr.CheckFunctionOffByGM(FunctionID.FunctionID_115))
                {
                    return;
                }
                if (ClubWarDataCenter.IsOpened())
                {                    
                    UIPanelManagerLocal.instance.OpenPanel("Club/ClubWarMainPanel");
                }
                else
                {                    
                    UIPopTipsManager.PopText(StormLocalization.Get("ClubWar_Unopen"), true, "ffffff");
                }
                break;
        }
    }
    /// <summary>
    /// Starts the city scene first, then sends the leave message with the current club's id.
    /// </summary>
    public static void ExitClub()
    {
        Main.StartCityScene();
        ClubCGMessage.CG_Out_Club(ClubDataCenter.clubInfo.id);
    }

    /// <summary>
    /// Any stored value other than 1, including the missing default of -1, counts as a first visit.
    /// That visit writes 1 and saves it, so later calls return false.
    /// </summary>
    public bool IsFirstTimeEnterClub()
    {
        if (PlayerPrefs.GetInt(PlayerPreferEntries.hasEnteredClub, -1) == 1)
        {
            return false;
        }
        else
        {
            PlayerPrefs.SetInt(PlayerPreferEntries.hasEnteredClub, 1);
            PlayerPrefs.Save();
            return true;
        }
    }
}
