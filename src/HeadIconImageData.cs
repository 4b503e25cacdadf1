/*
 * Has no members of its own and keeps only what ImageResData defines.
 */
using System;
using UnityEngine;

[Serializable]
public class HeadIconImageData : ImageResData
{

}
