/*
 * Moves an effect along a path of points at a constant speed and jumps back to the first point
 * after reaching the last. It also draws the path in the editor.
 */
using UnityEngine;

public class GodBeastLineEffect : MonoBehaviour
{
    public Transform[] movePointArray;
    public float moveSpeed;
    public Transform effectTrans;

    private int curPoint = 0;
    private Vector3 direction;

    /// <summary>
    /// Needs at least two points. The effect starts at point 0 facing point 1.
    /// </summary>
    void Start()
    {
        effectTrans.localPosition = movePointArray[0].localPosition;
        direction = movePointArray[1].localPosition - effectTrans.localPosition;
        direction.Normalize();
    }

    void Update()
    {
        // Frame time is capped at 0.04 s, so one slow frame cannot make the effect jump far.
        float time = 0.04f;
        if (Time.deltaTime < 0.04f)
            time = Time.deltaTime;
        Vector3 endPos = movePointArray[curPoint + 1].localPosition;
        Vector3 remainDis = endPos - effectTrans.localPosition;
        Vector3 curDis = direction * time * moveSpeed;
        // If this step would reach or pass the end point, the effect snaps there and turns to the
        // next segment. With 4 points, after reaching point 3 it restarts from point 0.
        if (curDis.sqrMagnitude < remainDis.sqrMagnitude)
        {
            effectTrans.localPosition += curDis;
        }
        else
        {
            effectTrans.localPosition = endPos;
            ++curPoint;
            if (curPoint >= movePointArray.Length - 1)
            {
                effectTrans.localPosition = movePointArray[0].localPosition;
                curPoint = 0;
            }
            direction = movePointArray[curPoint + 1].localPosition - effectTrans.localPosition;
            direction.Normalize();
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.blue;
        for (int i = 0; i < movePointArray.Length - 1; ++i)
        {
            // Gizmos use world positions, while the motion uses localPosition.
            Gizmos.DrawLine(movePointArray[i].position, movePointArray[i + 1].position);
        }
    }
}
