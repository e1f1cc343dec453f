using UnityEngine;

/// <summary>
/// A level item of the 3D level strip. The map camera raycasts clicks onto it (the NGUI event
/// system does not reach 3D objects); OnClick sends clickFunction(this) to handleObject.
/// </summary>
public class UI3DGridItem : MonoBehaviour
{
    public GameObject handleObject;
    public string clickFunction;
    public int index;

    public void OnClick()
    {
        if (handleObject != null && !string.IsNullOrEmpty(clickFunction))
        {
            handleObject.SendMessage(clickFunction, this, SendMessageOptions.DontRequireReceiver);
        }
    }
}
