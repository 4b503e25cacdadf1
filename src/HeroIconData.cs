/*
 * A hero icon entry ordered by CompareTo. Owned entries come first, then higher grade, then
 * ascending hero ID. Any entry compares greater than null.
 */
using System;

public class HeroIconData : System.IComparable
{
    public int heroPic;
    public bool isRoleHave;
    public int heroGrade;
    public int heroID;
    public bool isGoldPurpleHero;
    public int CompareTo(object obj)
    {
        HeroIconData target = (HeroIconData)obj;
        if (target == null)
        {
            return 1;
        }
        if (isRoleHave && !target.isRoleHave)
        {
            return -1;
        }
        else if (!isRoleHave && target.isRoleHave)
        {
            return 1;
        }
        else
        {
            if (heroGrade != target.heroGrade)
            {
                return -1 * heroGrade.CompareTo(target.heroGrade);
            }
            return heroID.CompareTo(target.heroID);
        }
    }
}
