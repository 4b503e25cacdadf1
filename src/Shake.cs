/*
 * Detects a phone shake from the accelerometer and sends triggerMsg to handler through
 * SendMessage. Each frame, Update reads the acceleration, tracks per-axis extremes and computes
 * the change since the last frame. It fires when the X change exceeds shakeThreshold while ready,
 * and the Escape key also fires. After firing, detection is off for 0.5 s. Awake keeps the screen
 * from sleeping.
 */
using UnityEngine;

public class Shake : MonoBehaviour
{
    public float shakeThreshold = 2.0f;

    public float newAcceX;
    public float oldAcceX;
    public float deltaAcceX;
    public float maxAcceX;
    public float minAcceX;

    public float newAcceY;
    public float oldAcceY;
    public float deltaAcceY;
    public float maxAcceY;
    public float minAcceY;

    public float newAcceZ;
    public float oldAcceZ;
    public float deltaAcceZ;
    public float maxAcceZ;
    public float minAcceZ;

    public bool isBeginShaking;
    public bool isReadyToShake;

    public GameObject handler;
    public string triggerMsg;

    public void SetHandlerAndMsg(GameObject obj, string str)
    {
        handler = obj;
        triggerMsg = str;
    }

    void Awake()
    {
        isBeginShaking = true;
        isReadyToShake = true;
        // -1 equals SleepTimeout.NeverSleep, a global setting that keeps the screen on.
        Screen.sleepTimeout = -1;
    }

    void Update()
    {   
        if(!gameObject.activeInHierarchy)
            return;

        newAcceX = Input.acceleration.x;
        newAcceY = Input.acceleration.y;
        newAcceZ = Input.acceleration.z;

        // On the very first frame, the extremes are seeded from the current reading.
        if (Time.frameCount == 1)
        {
            maxAcceX = newAcceX;
            maxAcceY = newAcceY;
            maxAcceZ = newAcceZ;
            minAcceX = newAcceX;
            minAcceY = newAcceY;
            minAcceZ = newAcceZ;
        }

        maxAcceX = (newAcceX >= maxAcceX) ? newAcceX : maxAcceX;
        maxAcceY = (newAcceY >= maxAcceY) ? newAcceY : maxAcceY;
        maxAcceZ = (newAcceZ >= maxAcceZ) ? newAcceZ : maxAcceZ;

        minAcceX = (newAcceX >= minAcceX) ? minAcceX : newAcceX;
        minAcceY = (newAcceY >= minAcceY) ? minAcceY : newAcceY;
        minAcceZ = (newAcceZ >= minAcceZ) ? minAcceZ : newAcceZ;

        if (isReadyToShake)
        {
            // On the first ready frame, and after each ResetShake, the deltas are zeroed instead
            // of computed, which clears the value left by the last trigger.
            if (isBeginShaking)
            {
                deltaAcceX = 0;
                deltaAcceY = 0;
                deltaAcceZ = 0;
                isBeginShaking = false;
            }
            else
            {
                deltaAcceX = newAcceX - oldAcceX;
                deltaAcceY = newAcceY - oldAcceY;
                deltaAcceZ = newAcceZ - oldAcceZ;
            }
        }

        oldAcceX = newAcceX;
        oldAcceY = newAcceY;
        oldAcceZ = newAcceZ;

        // Only a positive X change counts. With threshold 2, X going from -1.2 to 1.0 gives 2.2
        // and fires, while the reverse gives -2.2 and does not.
        if (deltaAcceX > shakeThreshold && isReadyToShake)
        {
            ShakePhone();
        }

        // Escape fires even while detection is disarmed.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ShakePhone();
        }
    }

    void ShakePhone()
    {
        PlayRandom();
        isReadyToShake = false;
        // ResetShake is found by name and re-arms detection after half a second.
        Invoke("ResetShake", 0.5f);
    }

    private void PlayRandom()
    {
        // Nothing is sent unless both a handler and a message name are set.
        if (handler != null && !string.IsNullOrEmpty(triggerMsg))
        {
            handler.SendMessage(triggerMsg);
        }
    }

    void ResetShake()
    {
        isReadyToShake = true;
        isBeginShaking = true;
    }
}
