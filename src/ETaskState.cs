/*
 * Task states; 1 is unused, so CannotReceive at 0 is followed by RECEIVE at 2.
 */
using UnityEngine;

public enum ETaskState
{
    CannotReceive = 0,
    RECEIVE = 2,
    CANFINISH = 3,
    FINISH = 4,
}
