/*
 * Holds one actor's combat stats and hit points as plain serializable fields, with one method that
 * keeps hit points in range and three properties that express current hit points as a fraction, a
 * percentage and a ten-thousandths ratio of the maximum.
 */
using UnityEngine;

[System.Serializable]
public class ActorInfo
{
    public string name;
    public int myId;
    public float moveSpeed;

    public CampType camp;

    public SafeInt colliderRadius = 0;
    public SafeInt taunt = 0;
    public SafeInt tauntPriority = 0;
    public SafeInt range = 0;
    public SafeInt mobile = 0;
    public SafeInt warning = 0;
    
    public SafeInt attack = 0;
    public float attackCd = 1.0f;
    public SafeInt armor = 0;
    public SafeInt magicResistance = 0;
    public SafeInt hit = 0;
    public SafeInt dodge = 0;
    public SafeInt crit = 0;
    public SafeInt critDamage = 0;
    public SafeInt tenacity = 0;
    public SafeInt block = 0;
    public SafeInt blockValue = 0;

    public SafeInt storm = 0;

    public SafeInt realDamage = 0;
    public SafeInt realAvoid = 0;

    public SafeLong curHp = 0;
    public SafeLong maxHp = 0;
    public SafeInt killMana = 0;
    public SafeInt rebornTime = 0;

    public void ModifyHp(int value)
    {
        // Adds a signed change, then clamps to the range 0 to maxHp; for example, curHp 80, maxHp
        // 100 and value +50 ends at 100.
        curHp += value;
        if (curHp < 0)
        {
            curHp = 0;
        }
        if (curHp > maxHp)
        {
            curHp = maxHp;
        }
    }

    public float hpPer1
    {
        get 
        {
            return 1.0f*curHp/maxHp;
        }
    }
    public float hpPer100
    {
        get
        {
            return 100.0f*curHp/maxHp;
        }
    }
    public int hpPer10000
    {
        get
        {
            // The ratio is scaled by 10000 before dividing, so integer truncation keeps it
            // precise: curHp 333 and maxHp 1000 give 3330.
            return (int)(10000 * curHp / maxHp);
        }
    }
}
