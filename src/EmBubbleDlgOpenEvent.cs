/*
 * Bubble dialog open events; StartBattle is the only value, 1.
 */
using UnityEngine;

public enum EmBubbleDlgOpenEvent
{
    StartBattle = 1
}
