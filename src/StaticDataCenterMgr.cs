using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Root of the static-data prefab. dataCenterList holds the table objects, each named after its
/// *DataCenter class, which StaticDataCenter.InitDataMap walks once the prefab is instantiated.
/// </summary>
public class StaticDataCenterMgr : MonoBehaviour
{
	public static StaticDataCenterMgr _instance;

	public List<GameObject> dataCenterList = new List<GameObject>();

	private void Awake()
	{
		_instance = this;
	}
}
