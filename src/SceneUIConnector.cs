/*
 * Keeps a UI group over a scene marker found by markId, and shows or locks it depending on whether
 * functionID is open. InitStatus resolves and caches the marker and its IrregularObject, picks up
 * the UI and main cameras, positions itself, and then applies the open state. CalculateScreenPos
 * depends on those cached cameras, so InitStatus must run first.
 */
using UnityEngine;

public class SceneUIConnector : MonoBehaviour {

    public int markId;
    public int functionID;
    public GameObject uiGroup;

    public Transform effectPos;
    public bool alwaysUpdatePos;

    private SceneUIMark sceneMark;
    private Camera uiCamera;
    private Camera sceneCamera;
    private IrregularObject sceneObject;
    public void InitStatus()
    {
        if (sceneMark == null)
        {
            sceneMark = SceneUIMarkList.GetSceneUIMark(markId);
            if (sceneMark == null)
            {
                Debug.LogError("Did not find SceneUIMark id = " + markId);
                return;
            }
        }

        if (sceneObject == null)
        {
            sceneObject = sceneMark.GetComponent<IrregularObject>();
        }
            

        uiCamera = UIPanelManagerMainCity.GetInstance().GetUICamera();
        sceneCamera = Camera.main;

        CalculateScreenPos();

        SetFunctionOpenStatus();
    }

    public void SetFunctionOpenStatus()
    {
        // A GM switch-off overrides the role's own unlock state.
        if (FunctionOpenMgr.CheckFunctionOffByGM(functionID))
        {
            SetFunctionOpenStatus(false);
        }
        else
        {
            bool enableState = RoleDataCenter.IsFunctionOpened(functionID);         
            SetFunctionOpenStatus(enableState);
        }
    }

    // 设置状态
    public void SetFunctionOpenStatus(bool enableState)
    {
        if (uiGroup != null)
        {
            uiGroup.SetActive(enableState);
        }

        if (sceneObject != null)
        {
            // The scene building is locked exactly when the function is closed.
            sceneObject.SetLockStatus(!enableState);
        }
    }

    public void CalculateScreenPos()
    {
        if (sceneMark == null)
        {
            return;
        }

        // Projects the marker to screen pixels with the scene camera, zeroes the depth, then
        // unprojects through the UI camera so this transform sits over the marker on screen.
        Vector3 screenPos = sceneCamera.WorldToScreenPoint(sceneMark.transform.position);
        screenPos.z = 0;
        this.transform.position = uiCamera.ScreenToWorldPoint(screenPos);
    }
}
