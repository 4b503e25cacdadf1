/*
 * Adds nothing to ImageResData beyond a separate serializable type.
 */
using System;
using UnityEngine;

[Serializable]
public class IconImageData : ImageResData
{

}
