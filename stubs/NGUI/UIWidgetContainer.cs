// Replaces the NGUI plug-in's UIWidgetContainer: the common base of button-like components.
using UnityEngine;

public abstract class UIWidgetContainer : MonoBehaviour
{
}
