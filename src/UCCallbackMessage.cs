using UnityEngine;

/// <summary>
/// Main adds it with the other SDK callback receivers; the UC SDK would send it its results from
/// Java. No caller in this build sends it anything, so it holds nothing.
/// </summary>
public class UCCallbackMessage : MonoBehaviour
{
}
