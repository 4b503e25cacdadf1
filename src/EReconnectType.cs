/*
 * Two reconnect modes: 0 without the login UI and 1 with it.
 */
using UnityEngine;

public enum EReconnectType
{
    ReconnectWithoutLoginUI,
    ReconnectWithLoginUI
}
