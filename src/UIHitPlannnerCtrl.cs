/*
 * Drives the boss face shown in the HitPlannner event and the rows of its reward list.
 * HitPlannnerFaceCtrl keeps its object turned toward the main camera through LookAtTarget. Its
 * SetFaceTexture picks one of four face texture ids from the current boss template, releases the
 * previous texture and loads the new one asynchronously through AssetBundleLoader, and
 * OnTextureLoaded then puts it on the child MeshRenderer. UIHitPlannnerAwardItemCtrl is a grid
 * item that takes HitPlannnerAwardData, formats a rank range label, toggles medal images from the
 * reward ID and passes up to three rewards to an AwardGridCtrl.
 */
using System.Collections.Generic;
using UnityEngine;

public class HitPlannnerFaceCtrl : MonoBehaviour
{

    private LookAtTarget lookAt;
    private MeshRenderer _mesh;
    /// <summary>
    /// Each read searches the children for a MeshRenderer, so it follows the current hierarchy;
    /// assigned values are not kept.
    /// </summary>
    private MeshRenderer mesh
    {
        get
        {
            _mesh = this.gameObject.GetComponentInChildren<MeshRenderer>();
            return _mesh;
        }
        set { }
    }
    /// <summary>
    /// Remembers the last requested texture so ReleaseTexture can lower its reference count before
    /// another load.
    /// </summary>
    private TextureData texturedata;

    public void InitCtrl()
    {
        // Reuses an existing LookAtTarget or adds one, so calling InitCtrl again does not stack
        // components.
        lookAt = this.gameObject.GetComponent<LookAtTarget>();
        if(lookAt == null)
        {
            lookAt = this.gameObject.AddComponent<LookAtTarget>();
        }
        mesh = this.gameObject.GetComponentInChildren<MeshRenderer>();

        // Without a main camera the target stays unset.
        if(Camera.main != null)
        {
            lookAt.target = Camera.main.transform;
        }
    }
    public void SetFaceTexture(HitPlannnerFaceType faceType)
    {
        int textureId = 0;
        // Release runs before the template lookup, so the old face is cleared even when the method
        // returns early below.
        ReleaseTexture();

        // With no plannner info the boss id is 0, which is then looked up like any other id.
        int bossId = HitPlannnerDataCenter.GetPlannnerInfo == null ? 0 : HitPlannnerDataCenter.GetPlannnerInfo.bossId;
        anniversaryBossTemplateVO hitPlannnerVO = HitPlannnerDataCenter.GetPlannnerVOById(bossId);
        if(hitPlannnerVO == null)
        {
            TDDebug.LogT("hitPlannnerVO is null",DebugLevel.Info);
            return;
        }

        // A face type without a case leaves textureId at 0, and that id is still passed to the
        // texture lookup.
        switch(faceType)
        {
            case HitPlannnerFaceType.Idle:
                textureId = hitPlannnerVO.faceID1;
                break;
            case HitPlannnerFaceType.Attack:
                textureId = hitPlannnerVO.faceID2;
                break;
            case HitPlannnerFaceType.Cast:
                textureId = hitPlannnerVO.faceID3;
                break;
            case HitPlannnerFaceType.Damage :
                textureId = hitPlannnerVO.faceID4;
                break;
        }

         texturedata = TextureDataDataCenter.GetTemplateVO(textureId, true);
         if(texturedata != null)
         {
             // The load is asynchronous; the material changes only when OnTextureLoaded receives
             // the asset name.
             AssetBundleLoader.GetInstance().LoadAsset(texturedata.textureName, OnTextureLoaded, TemporaryAssetType.Null);
         }
    }

    private void OnTextureLoaded(string assetName)
    {
        if(string.IsNullOrEmpty(assetName))
        {
            return;
        }
        // Reads from the loader's shared assets dictionary by name; an asset that is not a
        // Texture2D gives null and is ignored.
        Texture2D texturePic = AssetBundleLoader.assets[assetName] as Texture2D;
        if(texturePic == null)
        {
            return;
        }
        mesh.material.mainTexture = texturePic;
    }

    private void ReleaseTexture()
    {
        if(texturedata != null)
        {
            // Lowers the reference count for the previous texture name and clears the material,
            // pairing each load with one release.
            AssetBundleLoader.RemoveAssetRefCount(texturedata.textureName, false);
            mesh.material.mainTexture = null;
        }
    }

    private void Destory()
    {
        ReleaseTexture();
    }


}//end HitPlannnerFaceCtrl

/// <summary>
/// Wrapper that the grid passes to each item as mDataBase.
/// </summary>
public class HitPlannnerAwardData
{
    public anniversaryRewardTemplateVO rewardInfo;
}// end HitPlannnerAwardData

public class UIHitPlannnerAwardItemCtrl : UISuperGridItemCtrl
{
    public HitPlannnerAwardData awardData;
    public UILabel lblRank;
    public AwardGridCtrl awardGrid;
    public GameObject awardPrefab;
    public GameObject rankOneImg;
    public GameObject rankTwoImg;
    public GameObject rankThreeImg;
    private EmRank rank;
    /// <summary>
    /// Setting the rank shows at most one of the three medal images; the rank label is shown in
    /// every case.
    /// </summary>
    private EmRank Rank
    {
        get { return rank; }
        set 
        {
            rank = value;
            switch(rank)
            {
                case EmRank.one:
                    rankOneImg.SetActive(true);
                    rankTwoImg.SetActive(false);
                    rankThreeImg.SetActive(false);
                    lblRank.gameObject.SetActive(true);
                    break;
                case EmRank.two:
                    rankOneImg.SetActive(false);
                    rankTwoImg.SetActive(true);
                    rankThreeImg.SetActive(false);
                    lblRank.gameObject.SetActive(true);
                    break;
                case EmRank.three:
                    rankOneImg.SetActive(false);
                    rankTwoImg.SetActive(false);
                    rankThreeImg.SetActive(true);
                    lblRank.gameObject.SetActive(true);
                    break;
                default:
                    rankOneImg.SetActive(false);
                    rankTwoImg.SetActive(false);
                    rankThreeImg.SetActive(false);
                    lblRank.gameObject.SetActive(true);
                    break;
            }

        }
    }

    public override void SetInfo(UISuperGridItemInfo data)
    {
        awardData = data.mDataBase as HitPlannnerAwardData;
        if(awardData != null)
        {
            anniversaryRewardTemplateVO rewardTempVO = awardData.rewardInfo;
            // When both limits are equal, a single rank is shown (for example, rank 1). Otherwise
            // topLimit fills the first placeholder and lowerLimit the second, for example 4 and
            // 10.
            if(rewardTempVO.lowerLimit == rewardTempVO.topLimit)
            {
                lblRank.text = string.Format(StormLocalization.Get("WorldBossAwardRank01"), rewardTempVO.lowerLimit.ToString());
            }
            else
            {
                lblRank.text = string.Format(StormLocalization.Get("WorldBossAwardRank02"), rewardTempVO.topLimit.ToString(), rewardTempVO.lowerLimit.ToString());
            }
            // The reward row ID is cast directly to EmRank; an ID that matches no listed case
            // hides all medals.
            Rank = (EmRank)rewardTempVO.ID;

            List<RewardData> rewardList = new List<RewardData>();
            RewardData rewardData = null;
            // An item type of 0 marks an empty slot. For example, types 3, 0 and 5 produce a list
            // of two rewards.
            if(rewardTempVO.itemType1 != 0)
            {
                rewardData = new RewardData();
                rewardData.rewardKind = rewardTempVO.itemType1;
                rewardData.rewardId = rewardTempVO.itemID1;
                rewardData.rewardCount = rewardTempVO.itemNum1;
                rewardList.Add(rewardData);
            }
            if(rewardTempVO.itemType2 != 0)
            {
                rewardData = new RewardData();
                rewardData.rewardKind = rewardTempVO.itemType2;
                rewardData.rewardId = rewardTempVO.itemID2;
                rewardData.rewardCount = rewardTempVO.itemNum2;
                rewardList.Add(rewardData);
            }
            if(rewardTempVO.itemType3 != 0)
            {
                rewardData = new RewardData();
                rewardData.rewardKind = rewardTempVO.itemType3;
                rewardData.rewardId = rewardTempVO.itemID3;
                rewardData.rewardCount = rewardTempVO.itemNum3;
                rewardList.Add(rewardData);
            }

            awardGrid.ShowAwards(rewardList, false, false, 0f);
        }
    }
}// end UIHitPlannnerAwardItemCtrl
