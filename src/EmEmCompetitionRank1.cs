/*
 * Empty enum that names no values, though its default of zero still exists.
 */
using UnityEngine;

public enum EmEmCompetitionRank1
{
}
