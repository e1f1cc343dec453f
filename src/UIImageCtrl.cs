/*
 * Loads an icon into the UISprite on the same object from a numeric image id. SetImage looks up
 * the atlas and sprite name with StaticDataCenter.GetIconImageData and asks AtlasCenter to apply
 * them through the SetSprite callback. The first SetImage records the widget's original size,
 * which fit mode later uses as its bounding box. HideImage clears the sprite and resets the cached
 * id so the next SetImage reloads.
 */
using System;
using UnityEngine;


/// <summary>
/// 更改图片请使用SetImage接口
/// </summary>
[RequireComponent(typeof(UISprite))]
public class UIImageCtrl : MonoBehaviour {
#region 成员变量

    bool isInited = false;
    private float orgWidgetWidth = 0.0f;
    private float orgWidgetHeight = 0.0f;


    //负责在运行时修改widget大小，以便能正确显示图片
    public bool fitMode = false;                           // 适应widget，
    public bool spriteSize = true;                         // 按图片像素比缩放

    /// <summary>
    /// Only atlases whose name contains the checked marker are affected: 1 and 2 each append their
    /// own suffix to the atlas name, and other values keep it unchanged.
    /// </summary>
    public int IconShaper = 0;                          //0为方形，1为圆形, 2为鱼人圣杯圆形


    //最近更新的图片id，为-1时图片没有被更新过
    public int myImageId = -1;

    /// <summary>
    /// 更改贴图，会自动检查是否更改了贴图
    /// </summary>
    public void SetImage(int p_nImageID) {
        // The same id is skipped only while an atlas is still assigned, so an id whose atlas was
        // cleared is loaded again.
        if (myImageId == p_nImageID && uiSprite.atlas != null) {
            return;
        }
        // Init must run before the first load so the original widget size is captured before fit
        // mode resizes it.
        if (!isInited) {
            Init();
        }

        myImageId = p_nImageID;

        ImageResData data = StaticDataCenter.GetIconImageData(p_nImageID);

        if (data != null) {
            gameObject.SetActive(true);
            uiSprite.enabled = true;
            string atlasName = data.atlasName;
            if (atlasName.IndexOf("atlas_yingxiongtouxiang") >= 0) {
                if (IconShaper == 1) {
                    atlasName += "_yuan";
                } else if (IconShaper == 2) {
                    atlasName += "_ling";
                }
            }
            // AtlasCenter gets this object and SetSprite, which applies the atlas, sprite name and
            // sizing.
            AtlasCenter.GetInstance().SetSprite(atlasName, data.imageName, gameObject, SetSprite);
        }
        else {
            HideImage();
        }
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void HideImage() {
        // A null atlas makes SetSprite clear the sprite and return before any resizing.
        SetSprite(null, null, gameObject);
        uiSprite.enabled = false;
        myImageId = -1;
    }

#endregion
    /// <summary>
    /// Fetches the UISprite lazily and adds one if the object has none.
    /// </summary>
    public UISprite uiSprite {
        get {
            if (null == _uiSprite) {
                _uiSprite = gameObject.GetComponent<UISprite>();
            }
            if (null == _uiSprite) {
                _uiSprite = gameObject.AddComponent<UISprite>();
            }
            return _uiSprite;
        }
        set { _uiSprite = value; }
    }
    UISprite _uiSprite;
    void OnDestroy() {
        if (null != uiSprite) {
            uiSprite.spriteName = null;
            uiSprite.atlas = null;
            uiSprite = null;
        }
    }

    private void Init() {
        if (isInited) {
            return;
        }

        if (uiSprite == null) {
            return;
        }

        // The size is captured only once, so later resizes by fit mode never change this reference
        // box.
        orgWidgetWidth = uiSprite.width;
        orgWidgetHeight = uiSprite.height;

        isInited = true;
    }

    /// <summary>
    /// 设置sprite所对应的atlas和spritename
    /// </summary>
    /// <param name="go">GameObject.</param>
    private void SetSprite(UIAtlas atls, string uispritename, GameObject go) {
        if (null != go) {
            UISprite sp = null;
            sp = go.GetComponent<UISprite>();

            if (null == sp) {
                sp = go.AddComponent<UISprite>();
            }
            sp.atlas = atls;
            sp.spriteName = uispritename;

            //不做后继处理
            if (atls == null) {
                return;
            }

            //如果调用HideImage(),uiatlas也可能被销毁
            var atlasSprite = atls.GetSprite(uispritename);

            if (atlasSprite == null) {
                Debug.LogWarning("Can not find atlasSprite which named " + uispritename + " in atlas named " + atls.name);
                return;
            }

            if (fitMode) {
                // Fit mode keeps the sprite's aspect inside the original box: for a 100x50 box
                // (ratio 2) and a 300x100 sprite (ratio 3), 3 > 2 gives width 100 and height
                // (int)(100/3) = 33.
                float orgWidgetRat = orgWidgetWidth / orgWidgetHeight;
                var spriteSize = new Vector2(atlasSprite.width, atlasSprite.height);
                float ratio = spriteSize.x / spriteSize.y;
                if (ratio > orgWidgetRat) {
                    uiSprite.width = (int)orgWidgetWidth;
                    uiSprite.height = (int)(orgWidgetWidth / ratio);
                }
                else {
                    uiSprite.height = (int)orgWidgetHeight;
                    uiSprite.width = (int)(orgWidgetHeight * ratio);
                }
            }
            else if (this.spriteSize) {
                sp.MakePixelPerfect();
            }
        }
    }

    public void SetColor(Color color) {
        if (uiSprite != null) {
            uiSprite.color = color;
        }
    }

    public bool gray {
        get {
            if (uiSprite != null) {
                return uiSprite.gray;
            }
            return false;
        }
        set {
            if (uiSprite != null) {
                uiSprite.gray = value;
            }
        }
    }
}
