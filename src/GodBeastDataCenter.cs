/*
 * Holds the client-side state for the god beast and its souls as static data shared across the
 * game. Server messages replace the beast record or change the soul dictionary. Each handler then
 * notifies DynamicDataCenter listeners and reruns two red-point checks on RedPointManager. The
 * query methods below read that same state to report equipped souls and soul counts, and whether a
 * soul can be compounded or a better one equipped. A full soul list clears the dictionary before
 * applying its entries, while an update list is applied on top of the current contents.
 */
using UnityEngine;
using System.Collections.Generic;

public class GodBeastDataCenter
{
    //GodBeast config
    public const int MAX_SOUL_LV = 10;

    //data
    public static Pet beastData = new Pet();

    /// <summary>
    /// Keyed by the flag id from the server. Entries are added only when a soul arrives with status
    /// 1, and removed on status 0.
    /// </summary>
    public static Dictionary<int, BeastSoulData> beastSoulDict = new Dictionary<int, BeastSoulData>();

    /// <summary>
    /// Set on each beast update: true when the incoming petid differs from the stored one, with the
    /// stored id kept in preActivedBeastID.
    /// </summary>
    public static bool isNewBeastActived = false;
    public static int preActivedBeastID = 0;

    //properties
    public static int curBeastID
    {
        get
        {
            // Any petid of 0 or less falls back to id 1, so this never returns a value below 1.
            if (beastData.petid > 0)
            {
                return beastData.petid;
            }
            else
            {
                return 1; //设置默认的神兽。
            }
        }
    }

    public static bool isCurBeastActive
    {
        get
        {
            if (beastData.petid > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// 神兽
    /// </summary>
    /// <param name="msg"></param>
    public static void OnBeastDataReceived(GC_Get_PetList_Msg msg)
    {
        beastData = msg.pet;
        // Listeners are notified before the red-point checks run, and both see the new beastData.
        DynamicDataCenter.ReceiveData(EmDataType.BeastData);

        RedPointManager.GetInstance().GodBeastHigherSoulToEquip();
        RedPointManager.GetInstance().GodBeastSoulCanCompound();
    }

    public static void OnBeastDataUpdated(GC_Update_PetList_Msg msg)
    {
        // Must be computed before beastData is overwritten. For example, a stored petid 0 and an
        // incoming petid 3 give isNewBeastActived true and preActivedBeastID 0, while receiving
        // petid 3 again gives false and 3.
        isNewBeastActived = msg.pet.petid != beastData.petid;
        preActivedBeastID = beastData.petid;
        beastData = msg.pet;
        DynamicDataCenter.ReceiveData(EmDataType.BeastData);

        RedPointManager.GetInstance().GodBeastHigherSoulToEquip();
        RedPointManager.GetInstance().GodBeastSoulCanCompound();
    }

    /// <summary>
    /// 祭魂
    /// </summary>
    /// <param name="msg"></param>
    public static void OnBeastSoulDataReceived(GC_Get_FlagList_Msg msg)
    {
        // The compound-all callback gets the incoming message before the dictionary is rebuilt, so
        // anything it reads from beastSoulDict still has the previous contents.
        if (CompoundBeastSoulPanel.instance != null && CompoundBeastSoulPanel.instance.isCompoundAll)
        {
            CompoundBeastSoulPanel.instance.OnCompoundAllFinished(msg);
        }

        // A full list replaces the state, so entries missing from the message are dropped.
        beastSoulDict.Clear();
        UpdateBeastSoulData(msg.flagList);
    }

    public static void OnBeastSoulDataUpdated(GC_Update_FlagList_Msg msg)
    {
        UpdateBeastSoulData(msg.flagList);
    }

    /// <summary>
    /// Applies each flag by status. Status 1 and 2 both overwrite the stored count with the
    /// absolute flag.count, and 0 removes the entry. Status 1 for an unknown id creates an entry
    /// from the flag template, while any other status for an unknown id only logs a warning.
    /// Statuses other than 0, 1 and 2 for a known id are ignored. Listeners and red points are
    /// refreshed once after the whole list, not per entry.
    /// </summary>
    private static void UpdateBeastSoulData(List<Flag> soulList)
    {
        for (int i = 0; i < soulList.Count; ++i)
        {
            BeastSoulData beastSoulData = null;
            Flag flag = soulList[i];
            if (beastSoulDict.TryGetValue(flag.id, out beastSoulData))
            {
                if (flag.statusType == 1)//增加数量
                {
                    beastSoulData.svrData.count = flag.count;
                }
                else if (flag.statusType == 0)//没了
                {
                    beastSoulDict.Remove(flag.id);
                }
                else if (flag.statusType == 2)//减少数量
                {
                    beastSoulData.svrData.count = flag.count;
                }
            }
            else
            {
                if (flag.statusType == 1)//增加数量
                {
                    var tmpl = FlagTemplateVODataCenter.GetTemplateVO(flag.id, true);

                    BeastSoulData data = new BeastSoulData();
                    data.svrData = new Flag();
                    data.svrData.id = tmpl.ID;
                    data.svrData.count = flag.count;
                    data.tmpl = tmpl;

                    beastSoulDict.Add(flag.id, data);
                }
                else
                {
                    Debug.LogWarning("There is no Data, can't do operate : " + flag.statusType);
                }
            }
        }

        DynamicDataCenter.ReceiveData(EmDataType.BeasSoulData);

        RedPointManager.GetInstance().GodBeastHigherSoulToEquip();
        RedPointManager.GetInstance().GodBeastSoulCanCompound();
    }

    /// <summary>
    /// Returns null when the id is not in the dictionary.
    /// </summary>
    public static BeastSoulData GetBeasSoulDataById(int id)
    {
        BeastSoulData soulData = null;
        beastSoulDict.TryGetValue(id, out soulData);
        return soulData;
    }

    /// <summary>
    /// Compares the id against the five equipped slot ids of the current beast, in slot order.
    /// </summary>
    public static bool IsBeastSoulEquiped(int id)
    {
        if (id == beastData.flagid1)
        {
            return true;
        }

        if (id == beastData.flagid2)
        {
            return true;
        }

        if (id == beastData.flagid3)
        {
            return true;
        }

        if (id == beastData.flagid4)
        {
            return true;
        }

        if (id == beastData.flagid5)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 检查祭魂里面是否有碎片可以合成
    /// </summary>
    public static bool ThereIsBeastSoulToCompound()
    {
        foreach (var beastSoul in beastSoulDict.Values)
        {
            // Three or more copies of a soul below the max level can be compounded. For example,
            // count 3 at level 9 returns true, while count 5 at level 10 does not.
            if (beastSoul.svrData.count >= 3 && beastSoul.tmpl.flagLv < MAX_SOUL_LV)
            {
                return true;
            }
        }

        return false;
    }

    public static int GetSoulCount(int soulID)
    {
        BeastSoulData data = null;
        if (beastSoulDict.TryGetValue(soulID, out data))
        {
            return data.svrData.count;
        }
        // Ids not in the dictionary report zero copies.
        return 0;
    }

    #region RedPoint

    /// <summary>
    /// 装备上的魂的类型能否合成。
    /// </summary>
    public static bool IsAnyEquipedSoulTypeCouldCompound()
    {
        // Index i holds the soul type (flagMold) of slot i+1. Empty slots and souls without a
        // template stay 0.
        int[] equipedSoulTypeArr = new int[5];
        var beastData = GodBeastDataCenter.beastData;
        if (beastData.flagid1 > 0)
        {
            equipedSoulTypeArr[0] = GetSoulType(beastData.flagid1);
        }
        if (beastData.flagid2 > 0)
        {
            equipedSoulTypeArr[1] = GetSoulType(beastData.flagid2);
        }
        if (beastData.flagid3 > 0)
        {
            equipedSoulTypeArr[2] = GetSoulType(beastData.flagid3);
        }
        if (beastData.flagid4 > 0)
        {
            equipedSoulTypeArr[3] = GetSoulType(beastData.flagid4);
        }
        if (beastData.flagid5 > 0)
        {
            equipedSoulTypeArr[4] = GetSoulType(beastData.flagid5);
        }

        for (int i = 0; i < equipedSoulTypeArr.Length && equipedSoulTypeArr[i] > 0; i++)
        {
            foreach (var soulData in GodBeastDataCenter.beastSoulDict.Values)
            {
                // Same compound rule as ThereIsBeastSoulToCompound, limited to owned souls whose
                // type matches an equipped one.
                if (soulData.tmpl.flagMold == equipedSoulTypeArr[i] && soulData.svrData.count >= 3 && soulData.tmpl.flagLv < GodBeastDataCenter.MAX_SOUL_LV)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 能否装备更高等级的魂
    /// </summary>
    /// <returns></returns>
    public static List<int> IsThereHigherLvSoulToEquip()
    {
        // Checks positions 1 to 5 in order, so the list is ascending; for example, if only slots 2
        // and 4 qualify, the result is [2, 4].
        List<int> results = new List<int>();
        for (int i = 0; i < 5; i++)
        {
            if (IsThereHigherLvSoulToEquip(i + 1))
            {
                results.Add(i + 1);
            }
        }

        return results;
    }

    /// <summary>
    /// 可用的魂：比相同位置上的等级更高或不同位置上没有相同类型的魂，并且没有被装备
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public static bool IsThereHigherLvSoulToEquip(int pos)
    {
        int soulID = 0;
        var beastData = GodBeastDataCenter.beastData;
        // A pos outside 1..5 leaves soulID at 0 and is handled like an empty slot.
        switch (pos)
        {
            case 1:
                soulID = beastData.flagid1;
                break;
            case 2:
                soulID = beastData.flagid2;
                break;
            case 3:
                soulID = beastData.flagid3;
                break;
            case 4:
                soulID = beastData.flagid4;
                break;
            case 5:
                soulID = beastData.flagid5;
                break;
        }

        if (soulID != 0)//该位置上已经装备了魂
        {
            // For a filled slot, any owned soul of the same type with a higher flagLv is enough,
            // whatever its count.
            var currSoulTmpl = FlagTemplateVODataCenter.GetTemplateVO(soulID, true);
            foreach (var soulData in GodBeastDataCenter.beastSoulDict.Values)
            {
                if (soulData.tmpl.flagMold == currSoulTmpl.flagMold && soulData.tmpl.flagLv > currSoulTmpl.flagLv)//存在更高等级的魂
                {
                    return true;
                }
            }
        }
        else
        {
            // Sized 6 so the index equals the slot position; index 0 is never read because the
            // loop below starts at 1.
            int[] equipedSoulTypeArr = new int[6];
            if (beastData.flagid1 > 0)
            {
                equipedSoulTypeArr[1] = GetSoulType(beastData.flagid1);
            }
            if (beastData.flagid2 > 0)
            {
                equipedSoulTypeArr[2] = GetSoulType(beastData.flagid2);
            }
            if (beastData.flagid3 > 0)
            {
                equipedSoulTypeArr[3] = GetSoulType(beastData.flagid3);
            }
            if (beastData.flagid4 > 0)
            {
                equipedSoulTypeArr[4] = GetSoulType(beastData.flagid4);
            }
            if (beastData.flagid5 > 0)
            {
                equipedSoulTypeArr[5] = GetSoulType(beastData.flagid5);
            }

            foreach (var soulData in GodBeastDataCenter.beastSoulDict.Values)
            {
                bool sameTypeExitInOtherPos = false;
                for (int i = 1; i < equipedSoulTypeArr.Length; ++i)
                {
                    // The slot being checked is skipped, so a type already sitting in pos itself
                    // does not block a soul.
                    if (i != pos && soulData.tmpl.flagMold == equipedSoulTypeArr[i])//不同位置上有相同类型的魂
                    {
                        sameTypeExitInOtherPos = true;
                        break;
                    }
                }

                // For an empty slot, the first owned soul whose type is not equipped in another
                // slot makes the answer true.
                if (!sameTypeExitInOtherPos)
                {
                    return true;
                }
            }
        }

        return false;
    }

    private static int GetSoulType(int id)
    {
        var currSoulTmpl = FlagTemplateVODataCenter.GetTemplateVO(id, true);
        // A missing template maps to type 0, the same value an empty slot keeps.
        if (currSoulTmpl == null)
        {
            return 0;
        }
        else
        {
            return currSoulTmpl.flagMold;
        }
    }

    #endregion RedPoint

    #region Debug

    public static void CreateDebugData()
    {
    }

    #endregion Debug

    #region Tools

    public static string GetAttributeName(int attributeID)
    {
        // Index 0 is a placeholder, so attribute ids map directly to indices 1 through 14.
        string[] Id_Stats_Ids = new string[]{
            string.Empty,
            "Id_General_Attack2",
            "Id_General_PhyDefense2",
            "Id_General_Hp2",
            "Id_General_Critical2",
            "Id_General_Tinacity2",
            "Id_General_Dodge2",
            "Id_General_HitRate2",
            "Id_General_Parry2",
            "Id_General_Storm2",
            "Id_General_MagDefense2",
            "Id_General_DamageAddition2",
            "Id_General_DamageReduction2",
            "Id_General_LastDamageAddition2",
            "Id_General_LastDamageReduction2"};

        // Ids outside 1..14 return an empty string instead of indexing out of range.
        if (attributeID > 0 && attributeID < Id_Stats_Ids.Length)
        {
            return StormLocalization.Get(Id_Stats_Ids[attributeID]);
        }
        else
        {
            return string.Empty;
        }
    }
    #endregion Tools
}
