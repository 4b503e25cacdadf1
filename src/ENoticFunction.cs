/*
 * Notice function kinds, implicitly numbered from Notice at 0 to ExitGame at 3.
 */
using UnityEngine;

public enum ENoticFunction
{
    Notice,
    Reconnect,
    Validate,
    ExitGame
}
