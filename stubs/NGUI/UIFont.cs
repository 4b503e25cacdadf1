// Replaces the NGUI plug-in's UIFont: the bitmap font asset that labels refer to. Nothing is
// drawn, so it carries no glyphs.
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
