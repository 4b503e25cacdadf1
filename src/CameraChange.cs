/*
 * Moves a camera toward a target and back again, and lets touch input pan and zoom it.
 * ChangCameraPosition stores the target and an optional delay. Update then translates the camera
 * for about one second by the target's world position scaled by frame time, and runs the reverse
 * translation once the delay has counted down. A one-finger drag pans the camera in x and y. A
 * two-finger move compares the touch spacing with the previous frame to narrow or widen the field
 * of view.
 */
using UnityEngine;

public class CameraChange : MonoBehaviour {

    public Camera MyCamera;
    private Transform objTrans;
    private float backTime;
    private Vector3 SinglePosition;
    public bool moveTo;
    public bool moveBack;

    private float time;
    public Vector2 vecOnePoint;
    public Vector2 vecTwoPoint;

    // Use this for initialization
    void Start()
    {
        SinglePosition = MyCamera.gameObject.transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        if (moveTo)
        {
            time += Time.deltaTime;
            // Each frame moves by position times deltaTime, so after about one second the
            // accumulated Translate, which works in the camera's local space, comes close to the
            // target's position values.
            float x = objTrans.position.x * Time.deltaTime;
            float y = objTrans.position.y * Time.deltaTime;
            float z = objTrans.position.z * Time.deltaTime;
            MyCamera.gameObject.transform.Translate(x, y, z);
            if (time >= 1)
            {
                moveTo = false;
                time = 0;
            }
        }

        // The forward and return moves share the time field, and each resets it to 0 when it
        // finishes.
        if(backTime > 0)
        {
            backTime -= Time.deltaTime;
            if(backTime <= 0)
            {
                backTime = 0;
                moveBack = true;
            }
        }

        if (moveBack)
        {
            time += Time.deltaTime;
            float x = -objTrans.position.x * Time.deltaTime;
            float y = -objTrans.position.y * Time.deltaTime;
            float z = -objTrans.position.z * Time.deltaTime;
            MyCamera.gameObject.transform.Translate(x, y, z);
            if (time >= 1)
            {
                moveBack = false;
                time = 0;
            }
        }

        if (Input.touchCount == 1)//单点触摸，水平上下移动 
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                SinglePosition = MyCamera.gameObject.transform.position;
                // The mouse axes serve as the drag delta, and each axis unit moves the camera 5 ×
                // 0.02 = 0.1 units opposite to the drag.
                MyCamera.gameObject.transform.position = new Vector3(SinglePosition.x - Input.GetAxis("Mouse X") * 5 * 0.02f, SinglePosition.y - Input.GetAxis("Mouse Y") * 5 * 0.02f, SinglePosition.z);


            }
        }

        if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                Vector2 newPoint = Input.GetTouch(0).position;
                Vector2 newPoint2 = Input.GetTouch(1).position;

                // While the touches spread apart, the field of view drops one degree per frame as
                // long as it is at least 30, so it can reach 29. While they pinch together, it
                // rises as long as it is at most 50, so it can reach 51.
                if(IsEnLarge(vecOnePoint, vecTwoPoint, newPoint, newPoint2))
                {
                    if (MyCamera.fieldOfView >= 30)
                    {
                        MyCamera.fieldOfView--;
                    }
                }
                else
                {
                    if (MyCamera.fieldOfView <= 50)
                    {
                        MyCamera.fieldOfView++;
                    }
                }

                // The current touch points become the reference for the next frame's comparison.
                // Before the first two-finger move, the inspector values are used.
                vecOnePoint = newPoint;
                vecTwoPoint = newPoint2;
            }
        }
    }

    public bool CheckBround()
    {
        return true;
    }

    /// <summary>
    /// Returns true only when the new pair of points is farther apart than the old pair. Equal
    /// distances count as zooming out.
    /// </summary>
    private bool IsEnLarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + 

                                 (oP1.y - oP2.y) * (oP1.y - oP2.y));

        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) +

            (nP1.y - nP2.y) * (nP1.y - nP2.y));

        if (leng1 < leng2)

        {//放大手势

            return true;

        }
        else
            return false;
        //缩小
    }

    /// <summary>
    /// Starts the forward move. A backtime of 0 never sets off the return, so the camera stays at
    /// the offset.
    /// </summary>
    public void ChangCameraPosition(Transform trans, float backtime = 0)
    {
        objTrans = trans;
        backTime = backtime;
        moveTo = true;
    }
}
