/*
 * Shows one player's name, level, portrait, summed hero fight capacity and win mark in the versus
 * display.
 */
using UnityEngine;
using System.Collections.Generic;

public class PvpVSRoleInfoCtrl : MonoBehaviour
{
    public UILabel labelName;
    public UILabel labelLevel;
    public UIImageCtrl spriteHead;
    public UILabel labelFightCap;
    public GameObject objWinMark;

    public void SetData(PvpPlayerInfo info, bool iswin)
    {
        labelName.text = info.name;
        labelLevel.text = "Lv." + info.level.ToString();
        spriteHead.SetImage(info.image);
        // The label shows "???????" only when the sum is exactly -1; any other total is printed as
        // a number.
        long fightCap = GetFightCap(info.heroBeanList);
        if (fightCap == -1)
        {
            labelFightCap.text = "???????";
        }
        else
        {
            labelFightCap.text = fightCap.ToString();
        }
        objWinMark.SetActive(iswin);
    }

    public long GetFightCap(List<HeroBean> list)
    {
        // A long accumulator sums each hero's fightCap; an empty list gives 0.
        long fc = 0;

        for (int i = 0; i < list.Count; i++)
            fc += list[i].fightCap;

        return fc;
    }
}
