/*
 * Turns a wave template's monster string into spawn entries and a list of distinct monster ids,
 * cached by waveID. GetMonsterConfig rebuilds the cache only when the template's waveID differs
 * from the cached one, and GetMonsterIDs returns ids from whichever wave was built last, so call
 * GetMonsterConfig first. The returned lists are the shared cache itself and are cleared on the
 * next rebuild or release.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// 方法类
public class ConfigTemplateMethod
{
    /// <summary>
    /// 波次
    /// </summary>
    static int waveID;

    /// <summary>
    /// 按照Server给出波次刷怪配置生成的结构
    /// 当需要获取怪物波次生成配置的时候,调用GetMonsterConfig
    /// </summary>
    static List<WaveMonster> waveMonsters = new List<WaveMonster>();

    /// <summary>
    /// 本波刷怪所有的怪物ID
    /// 当需要获取本波怪物ID列表的时候,调用GetMonsterIDs
    /// </summary>
    static List<int> waveMonsterIDs = new List<int>();

    /// <summary>
    /// 获取本波刷怪配置
    /// </summary>
    /// <param name="template"></param>
    /// <returns></returns>
    public static List<WaveMonster> GetMonsterConfig(BattleNormalSetVO template)
    {
        if (template == null || string.IsNullOrEmpty(template.monster))
        {
            return null;
        }
        // A template whose waveID equals the cached one, including 0 right after
        // ReleaseWaveMonsters, reuses the current lists without parsing.
        if (waveID != template.waveID)
        {
            InitWaveMonsters(template);
        }
        return waveMonsters;
    }

    /// <summary>
    /// 获取本波刷怪所有怪物ID列表
    /// </summary>
    /// <returns></returns>
    public static List<int> GetMonsterIDs()
    {
        return waveMonsterIDs;
    }

    /// <summary>
    /// 生成Wave刷怪配置: waveMonsters & waveMonsterIDs
    /// </summary>
    /// <param name="template"></param>
    public static void InitWaveMonsters(BattleNormalSetVO template)
    {
        waveID = template.waveID;
        waveMonsterIDs.Clear();
        waveMonsters.Clear();
        // Entries are separated by '|' and fields by an ASCII or full-width comma; Trim(' ')
        // strips only leading and trailing spaces, and empty pieces are dropped.
        string[] strings = template.monster.Trim(' ').Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        foreach (string strWaveMonster in strings)
        {
            string[] strWaveMonsters = strWaveMonster.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
            WaveMonster waveMonster = GenerateWaveMonster(strWaveMonsters);
            if (waveMonster != null)
            {
                AddMonsterID(waveMonster.monsterID);
                waveMonsters.Add(waveMonster);
                continue;
            }
            // A malformed entry is logged and skipped while the rest of the wave still loads; a
            // non-numeric field throws from int.Parse instead.
            UnityEngine.Debug.LogError("InitWaveMonsters Data Error: WaveID=" + waveID);
        }
    }

    /// <summary>
    /// 释放Wave刷怪配置
    /// </summary>
    public static void ReleaseWaveMonsters()
    {
        waveID = 0;
        waveMonsterIDs.Clear();
        waveMonsters.Clear();
    }

    /// <summary>
    /// 不存在则添加
    /// </summary>
    /// <param name="newID"></param>
    /// <returns></returns>
    static void AddMonsterID(int newID)
    {
        if (!waveMonsterIDs.Contains(newID))
        {
            waveMonsterIDs.Add(newID);
        }
    }

    /// <summary>
    /// 通过string生产Wave中每一个Monster信息
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static WaveMonster GenerateWaveMonster(string[] str)
    {
        // Needs exactly five fields: begin time, monster id, spawn interval, count and path id.
        if (str.Length != 5)
        {
            return null;
        }
        var result = new WaveMonster();
        result.beginTime = int.Parse(str[0]);
        result.monsterID = int.Parse(str[1]);
        result.generateInterval = int.Parse(str[2]);
        result.monsterNum = int.Parse(str[3]);
        result.pathID = int.Parse(str[4]);
        // The last spawn's start time. Example: "0,1001,2,5,3" gives 0 + 2 * (5 - 1) = 8.
        result.totalDuration = result.beginTime + result.generateInterval * (result.monsterNum - 1);
        return result;
    }
}
