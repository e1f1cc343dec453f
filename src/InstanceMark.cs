/*
 * Base placement marker holding a resource id, a de-duplicated asset name list with an optional
 * main asset, and load and display flags. In the editor, its gizmo pass forces the object's height
 * to 0. SetRenderQueue gives the first child renderer a per-marker material and puts the requested
 * render queue on it. That material is cloned from a Scene/Ground material, or newly created when
 * the renderer has none.
 */
using System.Collections.Generic;
using UnityEngine;

public class InstanceMark : MonoBehaviour
{
    /// <summary>
    /// Subclasses add offsets to this base; for example, DecorationMark adds layer × 100 + depth.
    /// </summary>
    public const int DEFAULT_RENDER_QUEUE = 2000;

    public const float SCREEN_WIDTH = 1024;
    public const float SCREEN_HEIGHT = 720;
    public const float PLAYER_WIDTH = 100;
    public const float PLAYER_HEIGHT = 100;

    // Resource id
    public int id = 0;
    // 是否加载过
    public bool isLoaded = false;
    // 默认显示
    public bool isDefaultShow = true;
    // 资源表
    public List<string> assetNames = new List<string>();
    // 主要资源
    public string mainAsset = "";
    // 是否启用Render Queue
    public bool useRenderQueue = false;
    // 已实例化资源对象
    public GameObject resObj;
    // 材料
    public static int matIndex = 0;
    /// <summary>
    /// Once built, SetRenderQueue reuses it instead of making another copy.
    /// </summary>
    public Material dynamicMat;
    /// <summary>
    /// Refreshed by each SetRenderQueue call with the first Renderer on this object or its
    /// children.
    /// </summary>
    protected Renderer render;

    /// <summary>
    /// Returns false only for a null or empty name. A name already listed returns true unchanged,
    /// so isMain cannot promote it; adding "a" and then "a" as main leaves mainAsset unchanged.
    /// </summary>
    public bool AddAsset(string name, bool isMain = false)
    {
        if (string.IsNullOrEmpty(name))
        {
            return false;
        }

        for (int i = 0; i < this.assetNames.Count; ++i)
        {
            if (this.assetNames[i] == name)
            {
                return true;
            }
        }
        this.assetNames.Add(name);
        if (isMain)
        {
            this.mainAsset = name;
        }

        return true;
    }

    void DrawQuad(Rect position, Color color)
    {
        var texture = new Texture2D(1, 1);
        texture.SetPixel(0, 0, color);
        texture.Apply();
        GUI.skin.box.normal.background = texture;
        GUI.Box(position, GUIContent.none);
    }

    void OnDrawGizmos()
    {
        // Any nonzero height is reset whenever gizmos draw, which keeps markers on the ground
        // plane in the editor.
        if (transform.position.y != 0)
        {
            transform.position = new Vector3(transform.position.x, 0, transform.position.z);
        }
    }

    /// <summary>  
    /// 克隆
    /// </summary>  
    protected void CloneMaterial(Material mat)
    {
        if (mat != null)
        {
            // The shared counter keeps names distinct; the third material made is named "[Mark3] "
            // plus the source name.
            matIndex++;
            dynamicMat = new Material(mat);
            dynamicMat.name = "[Mark" + matIndex + "] " + mat.name;
            // DontSave keeps this runtime copy out of saved scenes and assets.
            dynamicMat.hideFlags = HideFlags.DontSave | HideFlags.NotEditable;
            dynamicMat.CopyPropertiesFromMaterial(mat);
            var keywords = mat.shaderKeywords;
            for (var i = 0; i < keywords.Length; ++i)
            {
                dynamicMat.EnableKeyword(keywords[i]);
            }
            if (mat.shader != null)
            {
                dynamicMat.shader = mat.shader;
            }
        }
    }
    
    protected void CreateMaterial()
    {
        matIndex++;
        string shaderName = "Scene/Ground";
        // The shader must exist, because its name is read without a null check.
        Shader shader = Shader.Find(shaderName);
        dynamicMat = new Material(shader);
        dynamicMat.name = "[Mark" + matIndex + "] " + shader.name;
        dynamicMat.hideFlags = HideFlags.DontSave | HideFlags.NotEditable;
    }

    /// <summary>  
    /// 设置RenderQueue
    /// </summary>  
    protected virtual void SetRenderQueue(int newRQ)
    {
        // Without a Renderer on this object or its children, nothing changes.
        render = GetComponentInChildren<Renderer>();
        if (render != null)
        {
            if (render.sharedMaterial != null)
            {
                // Any other shader turns useRenderQueue off and leaves the renderer's material
                // alone.
                if (render.sharedMaterial.shader.name == "Scene/Ground")
                {
                    useRenderQueue = true;
                    if (dynamicMat == null)
                    {
                        CloneMaterial(render.sharedMaterial);
                    }
                }
                else
                {
                    useRenderQueue = false;
                    return;
                }
            }
            else
            {               
                // A renderer with no material gets a newly created Scene/Ground material.
                useRenderQueue = true;
                if (dynamicMat == null)
                {
                    CreateMaterial();
                }                
            }

            if (useRenderQueue)
            {
                if (render.sharedMaterial != dynamicMat)
                {
                    // All material slots are replaced by the one per-marker material.
                    render.sharedMaterials = new Material[] { dynamicMat };
                }
                if (dynamicMat != null)
                {
                    // The queue is set on the copy, so objects sharing the source material keep
                    // their own queue.
                    dynamicMat.renderQueue = newRQ;
                }
            }
        }
    }
}
