using UnityEngine;

/// <summary>
/// A building of the city scene that the player touches: a press, then a click, on its collider
/// (InputManager's OnPressEvent and OnMouseClickEvent, or the overlay's) calls the level manager's
/// function for the building. A locked building (its function not open) shows its lock object; a
/// tap on it still reaches the manager, which shows the function's tip.
/// </summary>
public class IrregularObject : MonoBehaviour
{
    public EmBuildingName buldingName;
    public int functionID;
    public BoxCollider mainCollider;
    public GameObject lockObject;
    public bool isLocked;

    void Awake()
    {
        if (mainCollider == null)
        {
            mainCollider = GetComponentInChildren<BoxCollider>();
        }
    }

    public void SetLockStatus(bool locked)
    {
        isLocked = locked;
        if (lockObject != null)
        {
            lockObject.SetActive(locked);
        }
    }

    public void OnPressEvent(bool isPress)
    {
        LevelManagerBase manager = Main.GetLevelManager();
        if (manager != null)
        {
            manager.OnBuildingPress(this, isPress);
        }
    }

    /// <summary>
    /// A drag that ends on the building is no click: the press is dropped.
    /// </summary>
    public void OnDragEndEvent()
    {
        LevelManagerBase manager = Main.GetLevelManager();
        if (manager != null)
        {
            manager.OnBuildingPress(null, true);
        }
    }

    public void OnClick()
    {
        LevelManagerBase manager = Main.GetLevelManager();
        if (manager != null)
        {
            manager.OnBuildingClick();
        }
    }

    public void OnMouseClickEvent()
    {
        OnClick();
    }
}
