using UnityEngine;

/// <summary>
/// Shows a picture of the TextureData table on the UITexture beside it: SetTexture loads the
/// texture by id through the asset loader, ReleaseTexture clears it and drops the loader's
/// reference. fixImageID is the picture the prefab is meant to show.
/// </summary>
[RequireComponent(typeof(UITexture))]
public class UITextureCtrl : MonoBehaviour
{
    public int fixImageID;

    /// <summary>Id asked for last; -1 when nothing is shown.</summary>
    [HideInInspector]
    public int myTextureId = -1;

    string loadedName;
    UITexture _uiTexture;

    public UITexture uiTexture
    {
        get
        {
            if (_uiTexture == null)
            {
                _uiTexture = gameObject.GetComponent<UITexture>();
            }
            if (_uiTexture == null)
            {
                _uiTexture = gameObject.AddComponent<UITexture>();
            }
            return _uiTexture;
        }
    }

    public void SetTexture(int textureId)
    {
        if (textureId == myTextureId && loadedName != null)
        {
            return;
        }
        TextureData data = TextureDataDataCenter.GetTemplateVO(textureId, true);
        if (data == null || string.IsNullOrEmpty(data.textureName))
        {
            ReleaseTexture();
            return;
        }
        myTextureId = textureId;
        AssetBundleLoader.GetInstance().LoadAsset(data.textureName, OnTextureLoaded, TemporaryAssetType.Null);
    }

    void OnTextureLoaded(string assetName)
    {
        if (string.IsNullOrEmpty(assetName))
        {
            return;
        }
        // A later SetTexture or ReleaseTexture may have come before this load finished.
        TextureData data = TextureDataDataCenter.GetTemplateVO(myTextureId, true);
        if (data == null || data.textureName != assetName)
        {
            AssetBundleLoader.RemoveAssetRefCount(assetName, false);
            return;
        }
        UnityEngine.Object asset;
        AssetBundleLoader.assets.TryGetValue(assetName, out asset);
        Texture texture = asset as Texture;
        if (texture == null)
        {
            return;
        }
        if (loadedName != null && loadedName != assetName)
        {
            AssetBundleLoader.RemoveAssetRefCount(loadedName, false);
        }
        loadedName = assetName;
        uiTexture.mainTexture = texture;
    }

    public void ReleaseTexture()
    {
        if (loadedName != null)
        {
            AssetBundleLoader.RemoveAssetRefCount(loadedName, false);
            loadedName = null;
        }
        myTextureId = -1;
        if (_uiTexture != null)
        {
            _uiTexture.mainTexture = null;
        }
    }

    void OnDestroy()
    {
        ReleaseTexture();
    }
}
