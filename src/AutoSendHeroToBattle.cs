/*
 * Places heroes on battle towers automatically during a wave, driven by the per-wave templates
 * from StaticDataCenter. Init loads the templates for a wave, records the enemy-arrival checkpoint
 * and creates server data for temporary heroes. Later, TryAutoSendHeroToBattle is called with a
 * trigger type and argument; it spawns a hero on each tower whose template matches and plays any
 * attached dialogue. The template list and checkpoint are static state shared by these calls, and
 * until Init has run the template list is null, so triggers do nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class AutoSendHeroToBattle
{
  
    private const bool ENABLE_LOG = false;

    static int curWaveID = 0;

    static List<GMTemplateVO> curWaveItemTmplList = null;

    static List<HeroData> temporaryHeroList = new List<HeroData>();

    /// <summary>
    /// Enemy distance at which the CLIENT_ENEMY_ARRIVED trigger fires. Init sets it to int.MinValue
    /// when the wave has no such template, and it goes back to int.MinValue once that trigger has
    /// spawned its hero.
    /// </summary>
    public static int enemyEndDistCheckPoint = int.MaxValue;
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="waveID"></param>
    public static void Init(int waveID)
    {
        // Templates are reloaded only when the wave changes, so re-entering the same wave reuses
        // them; the checkpoint below is still recomputed on every call.
        if (curWaveID != waveID)
        {
            curWaveID = waveID;
            curWaveItemTmplList = StaticDataCenter.GetGMTemlateVOsByWaveID(waveID);
            temporaryHeroList.Clear();
        }

        enemyEndDistCheckPoint = int.MinValue;
        foreach (GMTemplateVO tmpl in curWaveItemTmplList)
        {
            // Only the first CLIENT_ENEMY_ARRIVED template supplies the checkpoint; any later ones
            // are ignored here.
            if (tmpl.heroAutoEnterBattleType == (int)EmHeroEnterCondition.CLIENT_ENEMY_ARRIVED) {
                enemyEndDistCheckPoint = tmpl.heroAutoEnterBattleArg;
                break;
            }
        }

        //有的英雄或宝箱药水一次性的
        AddTempHeroes();
    }

    public static void TryAutoSendHeroToBattle(int waveID, int type, int arg)
    {
        if (curWaveItemTmplList == null)
            return;



        foreach (GMTemplateVO tmpl in curWaveItemTmplList)
        {
            if (tmpl.heroAutoEnterBattleType != type)
                continue;

            // TIME triggers must also match the argument exactly, e.g. type TIME with arg 30 fires
            // only templates whose argument is 30; for other types the argument is ignored and
            // every template of that type fires.
            if (type == (int)EmHeroEnterCondition.TIME && tmpl.heroAutoEnterBattleArg != arg)
                continue;

            if (tmpl.heroAutoEnterBattleType == (int)EmHeroEnterCondition.CLIENT_ENEMY_ARRIVED)
            {
                enemyEndDistCheckPoint = int.MinValue;
            }

            CreateHero(tmpl.towerID, tmpl.itemID);

            if (tmpl.speakID > 0)
            {
                DialogueLogic.PlayDialog(tmpl.speakID, true);
            }
        }
    }


    /// <summary>
    /// 有的英雄是临时的，生成一个
    /// </summary>
    public static void AddTempHeroes()
    {
        foreach (GMTemplateVO tmpl in curWaveItemTmplList)
        {
            //英雄
            if (tmpl.itemType == 11 && tmpl.isTemporary == 1)
            {
                GuideHeroDatas.CreateHeroServerDataByID(tmpl.itemID);
            }
        }
    }

    /// <summary>
    /// Acts on every tower whose ID equals towerMarkID, not just the first one; a tower that
    /// already holds a hero gets no new one and only an error is logged.
    /// </summary>
    public static void CreateHero(int towerMarkID, int heroID)
    {
        foreach (TowerCtrl tower in LevelManagerBattle.towerCtrlList)
        {
            if (tower.towerID != towerMarkID) continue;
            HeroAI myHero = tower.myHero;
            if (myHero == null)
            {
                tower.ShowTowerMark();
                tower.StopNoHeroEffect();
                LevelManagerBattle.instance.CreateHero(tower, 0, heroID);
            }
            else
            {
                Debug.LogError("there is a hero on tower stage");
            }
        }
    }
}
