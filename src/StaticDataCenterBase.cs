using UnityEngine;

/// <summary>
/// Base of the generated table components (the *DataCenter classes). Each sits on a child of the
/// static-data prefab named after its class; CreateArray sizes the row array for the table tool,
/// Init builds the id lookup and Clear drops it.
/// </summary>
public abstract class StaticDataCenterBase : MonoBehaviour
{
	public abstract object[] CreateArray(int arrayNum);

	public abstract void Clear();

	public abstract void Init();
}
