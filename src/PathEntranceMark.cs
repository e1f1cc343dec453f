/*
 * Spawns the model for its resource id as a child through the asset bundle loader and reuses that
 * child while the id is unchanged. ReleaseMark destroys the child and clears the recorded id and
 * name.
 */
using UnityEngine;

public class PathEntranceMark : InstanceMark
{
    private GameObject InstanceObj;
    private int InstanceId;     //直接使用父类的ID

    private string resName;

    public void Init(int id)
    {
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.white;
        Gizmos.DrawSphere(transform.position, 30);
    }

    // 载入
    public void LoadActorAsset()
    {
        // InstanceId is set when the object is instantiated, so a spawned object is reused for the same id.
        if (InstanceObj != null && InstanceId == id)
        {
            InstanceObj.gameObject.SetActive(true);
            return;
        }

        // Ids of 0 or less, and ids without a bundle name, load nothing.
        if (id > 0)
        {
            resName = InstanceMarkManager.GetAssetBundleNameByResourseId(id);
            if (string.IsNullOrEmpty(resName))
            {
                return;
            }

            // InstanceActor is passed as the callback that spawns the loaded asset.
            AssetBundleLoader.GetInstance().LoadAsset(resName, InstanceActor, TemporaryAssetType.Model);
        }
    }

    // 实例化
    protected void InstanceActor(string assetName)
    {
        resName = assetName;

        // A null name stops here; a name missing from the loaded assets spawns nothing.
        if (assetName == null)
        {
            return;
        }

        if (AssetBundleLoader.assets.ContainsKey(assetName))
        {
            Object assetObj = AssetBundleLoader.assets[assetName];
            // Spawned at the marker's pose, then parented with unit local scale so it takes on the
            // marker's scale.
            InstanceObj = Instantiate(assetObj, transform.position, transform.rotation) as GameObject;
			InstanceObj.transform.parent = transform;
            InstanceObj.transform.localScale = Vector3.one;
            // Recorded only after a spawn; the reuse check in LoadActorAsset relies on it.
            InstanceId = id;
        }
    }

    // 释放
    public void ReleaseMark()
    {
        if (InstanceObj != null)
        {
            Destroy(InstanceObj);
        }
        // Resetting the id keeps LoadActorAsset from reusing the destroyed object.
        InstanceId = 0;
        resName = string.Empty;
    }
}
