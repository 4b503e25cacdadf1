/*
 * Holds one timed monster line parsed from a string array, whose fields are read in the order
 * beginTime, monsterID, speekID.
 */
using UnityEngine;

/// <summary>
/// 一个波段的怪物对话.
/// </summary>
public class BattleTalkTipsData
{
    public int beginTime;
    public int monsterID;
    public int speekID;

    public static BattleTalkTipsData GenerateTalkTipsData(string[] str)
    {
        BattleTalkTipsData battleTalkTips = new BattleTalkTipsData();
        // With fewer than three fields, all three values stay 0. int.Parse throws on text that is
        // not a number.
        if (str.Length > 2)
        {
            battleTalkTips.beginTime = int.Parse(str[0]);
            battleTalkTips.monsterID = int.Parse(str[1]);
            battleTalkTips.speekID = int.Parse(str[2]);
        }

        return battleTalkTips;
    }
}
