/*
 * Owns one display slot: it loads a model asset by id, creates the model under modelParent and
 * releases it again. LoadModel starts an asynchronous load, and OnModelLoaded drops any reply that
 * is not for the latest request before CreateModel builds the model and fires the stored callback.
 * Release returns the asset reference, hides the slot and, for monsters, hands the slot back to
 * the manager's pool.
 */
using UnityEngine;
using System;

public class FbModelDisplayItemCtr : MonoBehaviour {

    public Transform modelParent;

    public bool isMonster;

    public FbModelAnimation modelAnimation;

    public string modelLayer;

    GameObject modelObj;

    string lastResName;
    string resName;
    bool isLoadModelResSuccess = false;

    System.Action callback;

    /// <summary>
    /// An id of zero or less only destroys the current model instance. The callback is stored so
    /// that CreateModel can run it after the asynchronous load finishes.
    /// </summary>
    public void LoadModel(int modelID, bool niceModel = false, Action callback = null) {
        this.callback = callback;
        if (modelID > 0) {
            string newResName = InstanceMarkManager.GetAssetBundleNameByResourseId(modelID, niceModel);
            if (!string.IsNullOrEmpty(newResName)) {
                if (modelObj != null) {
                    // Releasing here also hides this object and, for monsters, hands it back to
                    // the pool. The object is shown again and the callback restored for the new load.
                    Release();
                    gameObject.SetActive(true);
                    this.callback = callback;
                }
                // resName always holds the newest request, which lets OnModelLoaded tell stale
                // replies apart.
                resName = newResName;
                AssetBundleLoader.GetInstance().LoadAsset(resName, OnModelLoaded, TemporaryAssetType.Null);
            }
        }
        else {
            if (modelObj != null) {
                Destroy(modelObj);
            }
        }
    }

    /// <summary>
    /// 模型加载回调
    /// </summary>
    /// <param name="assetName"></param>
    private void OnModelLoaded(string assetName) {
        // When LoadModel is called twice quickly, the first load's reply fails this check, so only
        // the newest model is created.
        if (assetName != resName) {
            return;
        }
        if (AssetBundleLoader.assets.ContainsKey(resName)) {
            UnityEngine.Object asset = AssetBundleLoader.assets[resName];
            CreateModel(asset);
            lastResName = resName;
        }
    }

    /// <summary>
    /// 模型实例化
    /// </summary>
    /// <param name="asset"></param>
    private void CreateModel(UnityEngine.Object asset) {
        // Loads that finish after the manager is gone are ignored, and the callback is not run.
        if (FbModelDisplayManager.instance == null) {
            return;
        }
        // Clears anything left under the parent so that only one model shows in the slot.
        DestroyChild();
        modelObj = Instantiate(asset, modelParent) as GameObject;
        // The model takes the slot's layer on every child, so only cameras that render that layer
        // can see it.
        MUtils.SetAllChildLayer(modelObj.transform, LayerMask.NameToLayer(modelLayer));
        modelObj.transform.localPosition = Vector3.zero;
        modelObj.transform.localRotation = Quaternion.identity;
        modelObj.transform.localScale = Vector3.one;
        if (callback != null) {
            callback();
        }
    }

    private void ResetAni() {

    }

    public void Release() {
        if (modelObj != null) {
            if (!string.IsNullOrEmpty(resName)) {
                // The reference count is dropped only while a model exists, so repeated Release
                // calls do not drop it twice.
                AssetBundleLoader.RemoveAssetRefCount(resName, true);
            }
            Destroy(modelObj);
            modelObj = null;
            // The manager uses this count to decide when to unload unused resources on its next
            // Release.
            FbModelDisplayManager.assetReleaseTime++;
        }
        modelAnimation.Release();
        gameObject.SetActive(false);
        lastResName = null;
        callback = null;
        if (isMonster) {
            // Gives this slot back to the manager's pool; during a battle this also queues a
            // replacement monster.
            FbModelDisplayManager.instance.RefreshMonster(this);
        }
    }

    /// <summary>
    /// 删除所有孩子
    /// </summary>
    private void DestroyChild() {
        if (modelParent == null || modelParent.childCount == 0) {
            return;
        }
        for (int i = 0; i < modelParent.childCount; i++) {
            Destroy(modelParent.GetChild(i).gameObject);
        }
    }

}
