/*
 * Holds the settings of one monster group within a wave, plus a spawned flag. It has no behaviour
 * of its own.
 */
using UnityEngine;

/// <summary>
/// 一个波段的怪物组合.
/// </summary>
public class WaveMonster
{
    public int beginTime;
    public int monsterID;
    public int monsterNum;
    public int generateInterval;
    public int pathID;
    public bool spawned;
    public int totalDuration;
}
