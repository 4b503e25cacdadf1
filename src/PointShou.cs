/*
 * Empty marker component that carries nothing beyond its presence.
 */
using UnityEngine;

public class PointShou : MonoBehaviour {

}
