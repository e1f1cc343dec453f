/// <summary>
/// Delegate types that fix the parameter lists for callbacks, from parameterless notifications to
/// ones carrying bytes, text, an int, a Vector2, a texture or an atlas with a GameObject; they hold
/// no state and impose no call order themselves.
/// </summary>
public delegate void GetEffectObjectHandler();

public delegate void ImageSetCallBack(UIAtlas atls, string uispritename, UnityEngine.GameObject go);

public delegate void IntDelegate(int ii);

public delegate void OnProgressBarFinish();

public delegate void OnScrollPickerSelectChanged(UIScrollPickerItemCtrlBase item, int itemIndex);

public delegate void RequestBytesCallBack(byte[] resBytes);

public delegate void RequestTextCallBack(string resText);

public delegate void StateChangeCallBack();

public delegate void TextureCallBack(UnityEngine.Texture2D texturename, TextureData pTexturedata, UnityEngine.GameObject go);

public delegate void Vector2Delegate(UnityEngine.Vector2 v);

public delegate void VoidDelegate();
