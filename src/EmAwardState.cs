/*
 * Award states implicitly numbered 0 to 3, with NONE last at 3.
 */
using UnityEngine;

public enum EmAwardState
{
    CAN_NOT_GET,
    CAN_GET,
    ALREADY_GET,
    NONE
}
