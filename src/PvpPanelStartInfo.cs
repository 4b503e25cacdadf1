/*
 * Fills one side of the VS intro with the player's name, level, summed fight power, beast icon and
 * hero portraits.
 */
using UnityEngine;
using System.Collections.Generic;

public class PvpPanelStartInfo : MonoBehaviour
{
    public UILabel labelName;
    public UILabel labelLevel;
    public UILabel labelFightCap;
    public BeastIconCtrl beastCtrl;
    public HeroPortraitCtrl[] heroCtrls;

    public bool isRightSide = true;

    public void Init(PvpPlayerInfo info)
    {
        labelName.text = info.name;
        // On the right side, when a club boss result exists, the level is shown through the
        // "ClubBoss_Num" format instead of "Lv.".
        if (PvpDataCenter.clubBossBattleResult != null && isRightSide)
        {
            labelLevel.text = string.Format(StormLocalization.Get("ClubBoss_Num"), info.level);
        }
        else
        {
            labelLevel.text = "Lv." + info.level;
        }
        long fightCap = GetFightCap(info.heroBeanList);
        if (fightCap == -1)
        {
            labelFightCap.text = "???????";
        }
        else
        {
            labelFightCap.text = fightCap.ToString();
        }

        // The beast icon is hidden when there is no beast or its petid is 0 or less.
        if (info.godBeast != null && info.godBeast.petid > 0)
        {
            beastCtrl.SetIcon(info.godBeast.petid);
            beastCtrl.gameObject.SetActive(true);
        }
        else
        {
            beastCtrl.gameObject.SetActive(false);
        }

        if (info.heroBeanList.Count == 0)
        {
            Debug.LogError("There is no hero in list.");
        }
        int i = 0;
        for (; i < info.heroBeanList.Count; i++)
        {
            // With more heroes than portrait slots, an error is logged and the extra heroes are
            // not shown.
            if (i >= heroCtrls.Length)
            {
                Debug.LogError("Too many(" + info.heroBeanList.Count + ") actors in list.");
                break;
            }
            heroCtrls[i].gameObject.SetActive(true);

            heroCtrls[i].SetPortrait(info.heroBeanList[i].heroId, info.heroBeanList[i].traitLv);
        }
        // Starts at the hero count, so when the list is longer than the slot array this loop does
        // nothing.
        for (i = info.heroBeanList.Count; i < heroCtrls.Length; i++)
        {
            heroCtrls[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Adds each hero's fightCap into a long. Heroes with 1000, 2000 and 3000 give 6000, and an
    /// empty list gives 0.
    /// </summary>
    public long GetFightCap(List<HeroBean> list)
    {
		long fightCap = 0;

        for (int i = 0; i < list.Count; i++)
        {
            fightCap += list[i].fightCap;
        }
        return fightCap;
    }
}
