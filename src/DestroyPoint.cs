/*
 * Empty marker component; it adds no data or behaviour to its object.
 */
using UnityEngine;

public class DestroyPoint : MonoBehaviour {

}
