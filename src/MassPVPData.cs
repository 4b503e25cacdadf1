/*
 * Builds both hero rosters of a mass PvP battle from fixed hero-ID tables, both drawn from the
 * player's own hero data, and releases the heroes into the battle by time. CreateHeroList gives
 * each entry a path and spawn time by its position in the roster. InitData clears the spawned
 * flags for a rerun, and CheckSpawnHero hands out at most one due hero per call, own side first.
 */
using System.Collections.Generic;
using UnityEngine;

public class MassPVPHeroData
{
    public HeroTemplateVO heroTmpl;
    public HeroAttributeBean heroServerData;
    public int pathID;
    public bool isMyHero;
    public float spawnTime;

    public bool isSpawned = false;
}

public class MassPVPData
{
    /// <summary>
    /// Tried in order; IDs the player does not own are skipped.
    /// </summary>
    static int[] MY_HERO_ID = new int[] { 253118, 252103, 252102, 152205, 152108, 152210, 352204, 352211 };
    static int[] ENEMY_HERO_ID = new int[] { 252103, 253118, 252102, 152108, 152205, 152210, 352204, 352211 };

    /// <summary>
    /// Indexed by roster position rather than by ID index; own heroes use paths 0 to 2 and enemies
    /// paths 3 to 5.
    /// </summary>
    static int[] MY_PATH_ID = new int[] { 0, 1, 2, 0, 1, 2, 0, 2 };
    static int[] ENEMY_PATH_ID = new int[] { 3, 4, 5, 3, 4, 5, 3, 5 };

    /// <summary>
    /// Also indexed by roster position, in the same unit as the battleTime passed to
    /// CheckSpawnHero.
    /// </summary>
    static int[] MY_SPAWN_TIME = new int[] { 0, 0, 0, 2, 2, 2, 3, 3 };
    static int[] ENEMY_SPAWN_TIME = new int[] { 0, 0, 0, 2, 2, 2, 3, 3 };

    const int HERO_COUNT = 8;
    const float SPAWN_INTERVAL = 1;

    public bool allHeroSpawed = false;

    public List<MassPVPHeroData> myHeroList = new List<MassPVPHeroData>();
    public List<MassPVPHeroData> enemyHeroList = new List<MassPVPHeroData>();

    public void Init()
    {
        CreateHeroList();
    }

    void CreateHeroList()
    {
        List<HeroData> heroList = HeroDataCenter.GetHeroData();
        int heroCount = heroList.Count;
        // Each side gets at most min(owned heroes, 8) entries, so owning 3 heroes caps both sides
        // at 3.
        if (heroCount > HERO_COUNT)
        {
            heroCount = HERO_COUNT;
        }

        int index = 0;
        // i advances only when an entry is added, while index walks the ID table. If the player
        // lacks 253118, then 252103 becomes entry 0 with path 0 and time 0. A side ends up shorter
        // than heroCount when the table runs out first.
        for (int i = 0; i < heroCount; )
        {
            if (index >= MY_HERO_ID.Length)
            {
                break;
            }

            HeroData heroData = HeroDataCenter.GetHeroDataByHeroId(MY_HERO_ID[index]);
            index++;

            if (heroData == null)
            {
                continue;
            }

            MassPVPHeroData massPVPHeroData = new MassPVPHeroData();
            massPVPHeroData.heroTmpl = heroData.heroTmpl;
            massPVPHeroData.heroServerData = heroData.heroServerData;
            massPVPHeroData.pathID = MY_PATH_ID[i];
            massPVPHeroData.isMyHero = true;
            massPVPHeroData.spawnTime = MY_SPAWN_TIME[i];

            myHeroList.Add(massPVPHeroData);
            i++;
        }

        index = 0;
        for (int i = 0; i < heroCount; )
        {
            if (index >= ENEMY_HERO_ID.Length)
            {
                break;
            }

            // Enemies are also taken from the player's own hero data, using a differently ordered
            // ID table.
            HeroData heroData = HeroDataCenter.GetHeroDataByHeroId(ENEMY_HERO_ID[index]);
            index++;

            if (heroData == null)
            {
                continue;
            }

            MassPVPHeroData massPVPHeroData = new MassPVPHeroData();
            massPVPHeroData.heroTmpl = heroData.heroTmpl;
            massPVPHeroData.heroServerData = heroData.heroServerData;
            massPVPHeroData.pathID = ENEMY_PATH_ID[i];
            massPVPHeroData.isMyHero = false;
            massPVPHeroData.spawnTime = ENEMY_SPAWN_TIME[i];

            enemyHeroList.Add(massPVPHeroData);
            i++;
        }
    }

    /// <summary>
    /// Resets the flags for another run without rebuilding the lists.
    /// </summary>
    public void InitData()
    {
        allHeroSpawed = false;
        foreach (MassPVPHeroData heroData in myHeroList)
        {
            heroData.isSpawned = false;
        }
        foreach (MassPVPHeroData heroData in enemyHeroList)
        {
            heroData.isSpawned = false;
        }
    }

    /// <summary>
    /// Returns one hero per call, so the caller repeats until it gets null. With times
    /// {0,0,0,2,2,2,3,3}, entries 0 to 2 already spawned and battleTime 2.5, successive calls
    /// return own entries 3 to 5, then enemy entries 3 to 5, then null.
    /// </summary>
    public MassPVPHeroData CheckSpawnHero(float battleTime)
    {
        foreach (MassPVPHeroData heroData in myHeroList)
        {
            if (heroData.isSpawned == false && heroData.spawnTime <= battleTime)
            {
                heroData.isSpawned = true;
                return heroData;
            }
        }

        foreach (MassPVPHeroData heroData in enemyHeroList)
        {
            if (heroData.isSpawned == false && heroData.spawnTime <= battleTime)
            {
                heroData.isSpawned = true;
                return heroData;
            }
        }
        // Reached only when no hero is due; the result stays false while entries with a later
        // spawnTime remain, and it is true for empty lists.
        allHeroSpawed = myHeroList.TrueForAll(h => h.isSpawned) && enemyHeroList.TrueForAll(h => h.isSpawned);
        return null;
    }
}
