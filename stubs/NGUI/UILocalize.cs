// Replaces the NGUI plug-in's UILocalize, the component that localizes a label by key. The game
// only looks it up on a label to remove it (MUtils.SetLableLocalize), so it carries nothing.
using UnityEngine;

public class UILocalize : MonoBehaviour
{
}
