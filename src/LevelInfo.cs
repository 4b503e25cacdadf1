/*
 * Holds a level's scene roots, layers and buildings, and exposes them through a static instance
 * set in Awake. Missing roots fall back to this object's transform. Start records each layer's
 * starting position into initialLayerPos. The building lookups return the first match or null.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One scene layer and its factor. initialLayerPos is filled at Start and hidden from the
/// inspector.
/// </summary>
[System.Serializable]
public class SceneLayerData
{
    public Transform layer;
    public float    moveFactor;
    [HideInInspector]
    public Vector3  initialLayerPos;
};

/// <summary>
/// LevelManager group.记录关卡的全局信息.
/// </summary>
public class LevelInfo : MonoBehaviour
{
    //背景层.包含地面,静态物体
    public List<SceneLayerData> sceneLayerList;

    // 动态层 dynamic root
    public Transform dynamicRoot;

    //全局动态特效挂载点
    public Transform effectRoot;

    // 所有怪
    public Transform enemyRoot;

    public IrregularObject[] buildingArray;

    public static LevelInfo instance;

    public float zoomUpperLimit = 2f;
    public float zoomLowerLimit = 1f;

    /// <summary>
    /// Returns null when no LevelInfo is active.
    /// </summary>
    public static Transform GetEffectRoot()
    {
        if (instance != null)
        {
            return instance.effectRoot;
        }
        return null;
    }

    void Awake()
    {
        instance = this;

        // After Awake, all three roots are non-null unless reassigned.
        if (dynamicRoot == null)
            dynamicRoot = this.transform;

        if (effectRoot == null)
            effectRoot = this.transform;
		
		if (enemyRoot == null)
			enemyRoot = this.transform;
    }

    void OnDestroy()
    {
        instance = null;
        
 
    }
    
    void Start()
    {
        SpareInstance();
    }

    void SpareInstance()
    {
        if (dynamicRoot == null)
            return;

        if (sceneLayerList != null)
        {
            foreach (var sceneLayerData in sceneLayerList)
            {
                // Each listed layer must have a Transform assigned, or this throws.
                sceneLayerData.initialLayerPos = sceneLayerData.layer.position;
            }
        }
    }

    /// <summary>
    /// Returns the first building with the function id, or null when none matches or no array is
    /// set. Every array entry must be non-null.
    /// </summary>
    public IrregularObject GetBuildingByFunctionID(int functionID)
    {
        if (buildingArray != null)
        {
            foreach (var building in buildingArray)
            {
                if (building.functionID == functionID)
                {
                    return building;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// The same search, by building name.
    /// </summary>
    public IrregularObject GetBuildingByBuildingName(EmBuildingName buildingName)
    {
        if(buildingArray != null)
        {
            foreach(var building in buildingArray)
            {
                if(building.buldingName == buildingName)
                {
                    return building;
                }
            }
        }
        return null;
    }
}
