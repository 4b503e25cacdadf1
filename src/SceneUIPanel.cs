/*
 * Panel that keeps scene-anchored UI connectors lined up with the city or club scene camera.
 * Opening marks the level's start as over, enables the scene camera, initialises every connector
 * and subscribes to resolution changes. Pausing and closing disable the camera; resuming
 * re-enables it and re-projects all connectors. The static OnDrag shifts the whole panel by a
 * dragged scene-space offset converted into UI space.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneUIPanel : UIPanelCtrlBase {

    public static SceneUIPanel instance;
    public List<SceneUIConnector> connectorList;

    private Camera uiCamera;
    private Camera sceneCamera;

    void Awake()
    {
        instance = this;

        uiCamera = UIPanelManagerMainCity.GetInstance().GetUICamera();
        sceneCamera = Camera.main;
    }

    public override void ClearLogicRef()
    {
        base.ClearLogicRef();
        // With instance cleared, later OnDrag calls return at once.
        instance = null;
        sceneCamera = null;
    }

    protected override void _OnOpen(params object[] obj)
    {
        if (Main.IsInCity())
        {
            LevelManagerCity.instance.isStartLevelOver = true;
        }
        else if (Main.IsInClub())
        {
            LevelManagerClub.instance.isStartLevelOver = true;
        }

        // Connectors are initialised only when a scene camera exists, because their positioning
        // projects through it.
        if (sceneCamera != null)
        {
            sceneCamera.enabled = true;

            for (int i = 0; i < connectorList.Count; i++ )
            {
                connectorList[i].InitStatus();
            }
        }
        else
        {
            Debug.LogError("sceneCamera is null");
        }

        // Subscribed on open and removed on close. Pausing keeps the subscription, and the handler
        // itself checks whether the panel is active.
        ScreenAdaption.onScreenResolutionChanged += OnScreenResolutionChanged;
    }

    protected override void _OnClose()
    {
        if (sceneCamera != null)
        {
            sceneCamera.enabled = false;
        }

        ScreenAdaption.onScreenResolutionChanged -= OnScreenResolutionChanged;
    }

    protected override void _OnPause()
    {
        if (sceneCamera != null)
        {
            sceneCamera.enabled = false;
        }
    }

    protected override void _OnResume()
    {
        if (sceneCamera != null)
        {
            sceneCamera.enabled = true;
        }

        // The connectors are re-projected in case the camera or screen changed while paused.
        SynchronizePos();
    }

    public static void OnDrag(Vector3 delta)
    {
        if (instance == null)
        {
            // instance is null before Awake and after ClearLogicRef.
            return;
        }

        // Both delta and the world origin are projected through the scene camera into UI space and
        // then subtracted. This moves the panel by the same on-screen distance as the scene
        // offset; e.g. a delta landing 30 px right of the origin shifts the panel by the UI-space
        // width of 30 px.
        Vector3 screenPos = instance.sceneCamera.WorldToScreenPoint(delta);
        screenPos.z = 0;
        delta = instance.uiCamera.ScreenToWorldPoint(screenPos);

        Vector3 screenOrigin = instance.sceneCamera.WorldToScreenPoint(Vector3.zero);
        screenOrigin.z = 0;
        Vector3 originInWorld = instance.uiCamera.ScreenToWorldPoint(screenOrigin);

        instance.transform.position += delta - originInWorld;

        foreach (var connector in instance.connectorList)
        {
            // Only connectors flagged alwaysUpdatePos are re-projected here. The rest stay
            // wherever the panel move leaves them.
            if (connector.alwaysUpdatePos)
            {
                connector.CalculateScreenPos();
            }
        }
    }

    public void UnlockBuilding(int functionID)
    {
        foreach (var connector in connectorList)
        {
            if (connector.functionID == functionID)
            {
                connector.SetFunctionOpenStatus();
            }
        }
    }

    private void OnScreenResolutionChanged()
    {
        // Resolution changes are ignored while this panel's transform is inactive according to
        // MUtils.IsActive.
        if (!MUtils.IsActive(transform))
        {
            return;
        }

        SynchronizePos();
    }

    public void SynchronizePos()
    {
        if (sceneCamera == null)
        {
            return;
        }

        foreach (var connector in connectorList)
        {
            connector.CalculateScreenPos();
        }
    }

}
