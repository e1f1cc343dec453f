/*
 * Forwards press, drag-end and click messages from a UI collider to the scene building selected by
 * buildingName.
 */
using UnityEngine;

public class SceneUIMsgToSceneBuilding : MonoBehaviour
{
    public EmBuildingName buildingName;

    IrregularObject _building;
    public IrregularObject building
    {
        get
        {
            if(_building != null)
            {
                return _building;
            }

            // Only a found building is cached. While the lookup keeps failing, every access
            // retries and logs again, and the handlers skip the event.
            _building = LevelInfo.GetInstance().GetBuildingByBuildingName(buildingName);

            if(_building == null)
            {
                Debug.LogErrorFormat("building = {0} is not found", buildingName);
            }

            return _building;
        }
    }

    void OnPress(bool isPress)
    {
        if (building != null)
        {
            building.OnPressEvent(isPress);
        }
    }

    void OnDragEnd()
    {
        if (building != null)
        {
            building.OnDragEndEvent();
        }
    }

    void OnClick()
    {
        if(building != null)
        {
            building.OnClick();
        }
    }
}
