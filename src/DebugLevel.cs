/*
 * Levels ranked by implicit numbering, from Error at 0 to Detail at 3.
 */
using UnityEngine;

public enum DebugLevel
{
    Error,
    Warning,
    Info,
    Detail
}
