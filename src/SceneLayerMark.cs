/*
 * Setting depth moves the object along local z to -depth × Z_PER_DEPTH. For example, depth 3 gives
 * z = -300. Changing the serialized _depth field alone does not move the object.
 */
using UnityEngine;

public class SceneLayerMark : MonoBehaviour {

    public const float Z_PER_DEPTH = 100;
    public const float Z_LAYER0 = 2000;

    [SerializeField]
    int _depth = 0;
    public int depth
    {
        get { return _depth; }
        set
        {
            _depth = value;
            Vector3 pos = transform.localPosition;
            pos.z = - _depth * Z_PER_DEPTH;
            transform.localPosition = pos;
        }
    }
}
