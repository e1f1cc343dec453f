using UnityEngine;

/// <summary>
/// A building of a scene the player taps (its collider follows the building's outline): a press
/// and the click after it go to the scene's level manager, which opens the building's function.
/// The UI overlays of a building (SceneUIMsgToSceneBuilding) forward their touches here.
/// </summary>
public class IrregularObject : MonoBehaviour
{
    public EmBuildingName buldingName;
    public int functionID;
    public BoxCollider mainCollider;
    public bool isLocked;

    void OnPress(bool isPress)
    {
        OnPressEvent(isPress);
    }

    void OnDragEnd()
    {
        OnDragEndEvent();
    }

    public void OnPressEvent(bool isPress)
    {
        if (Main.levelManager != null)
        {
            Main.levelManager.OnBuildingPress(this, isPress);
        }
    }

    /// <summary>A drag (the camera panning) ends the touch without a tap.</summary>
    public void OnDragEndEvent()
    {
        if (Main.levelManager != null)
        {
            Main.levelManager.OnBuildingPress(null, true);
        }
    }

    public void OnClick()
    {
        if (Main.levelManager != null)
        {
            Main.levelManager.OnBuildingClick();
        }
    }

    /// <summary>Locked while the building's function is not open (SceneUIConnector).</summary>
    public void SetLockStatus(bool locked)
    {
        isLocked = locked;
    }
}
