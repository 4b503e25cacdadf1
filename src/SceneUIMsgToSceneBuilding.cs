/*
 * Forwards NGUI press, drag-end and click events from a UI element to the scene building named by
 * buildingName. Nothing happens when no building is found.
 */
using UnityEngine;

public class SceneUIMsgToSceneBuilding : MonoBehaviour {

    public EmBuildingName buildingName;
    private IrregularObject _building;
    public IrregularObject building
    {
        get
        {
            if (_building != null)
            {
                return _building;
            }

            // A found building is cached. A failed lookup is retried on every access and logs an
            // error each time.
            _building = LevelInfo.instance.GetBuildingByBuildingName(buildingName);
            if (_building == null)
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
        if (building != null)
        {
            building.OnClick();
        }
    }
}
