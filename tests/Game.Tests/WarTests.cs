using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

// The PVE campaign and its battles (jobs 40 and 41): from the main city's instance entrance to the
// campaign map, a wave's detail, the battle that the client's own engine runs to its end, and the
// settlement the game server gives for the report.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class WarTests : IClassFixture<InCity>
{
    private readonly InCity city;
    private readonly ITestOutputHelper output;
    private static readonly List<string> errors = new List<string>();

    public WarTests(InCity city, ITestOutputHelper output)
    {
        this.city = city;
        this.output = output;
        Application.logMessageReceived -= OnLog;
        Application.logMessageReceived += OnLog;
    }

    private static void OnLog(string text, string stack, LogType type)
    {
        if (type != LogType.Log && type != LogType.Warning)
            lock (errors) errors.Add(text + "\n" + stack);
    }

    [Fact]
    public void Dev()
    {
        city.Click("SceneUIPanelCity/CityInstanceEntrance");
        city.Screen.Frames(90);
        city.Click("FbLevelMap/wave1");
        city.Screen.Frames(30);
        output.WriteLine(city.Screen.Tree());
        city.Click("objPT/ptChallengeBtn");
        city.Screen.Until("UIPostedPanel/btnFighting", 30);
        city.Screen.Frames(60);
        output.WriteLine(city.Screen.Tree());
        lock (errors) output.WriteLine(string.Join("\n", errors.Distinct().Where(e => !e.Contains("isn't found") && !e.Contains("Can't load")).Take(40)));
        errors.Clear();
        Player.Commands.Tap(city.Screen.Find("0 No Hero"));
        city.Click("heroGrid/0");
        city.Screen.Frames(15);
        Player.Commands.Tap(city.Screen.Find("1 No Hero"));
        city.Click("heroGrid/0");
        city.Screen.Frames(15);
        Dump("posted");
        city.Click("UIPostedPanel/btnFighting");
        for (int k = 0; k < 6; k++)
        {
            city.Screen.Frames(150);
            output.WriteLine("t=" + k * 5 + " enemies " + LevelManagerBattle.GetEnemyList().Count + " heroes " + LevelManagerBattle.GetHeroList().Count + " fighting " + LevelManagerBattle.IsFighting() + " end " + LevelManagerBattle.IsEnd() + " heart " + EndPointAI.heart
                + " " + string.Join(",", LevelManagerBattle.GetEnemyList().Select(e => e.name + ":" + e.actorInfo.curHp + "@" + e.transform.position + typeof(ActorAIBase).GetField("curState", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(e)))
                + " | " + string.Join(",", LevelManagerBattle.GetHeroList().Select(e => e.name + ":" + e.actorInfo.curHp + "@" + e.transform.position + typeof(ActorAIBase).GetField("curState", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(e))));
            var h = LevelManagerBattle.GetHeroList().LastOrDefault(); var en = LevelManagerBattle.GetEnemyList().FirstOrDefault();
            if (h != null && en != null) output.WriteLine("dbg warn " + h.actorInfo.warning + " range " + h.actorInfo.range + " inited " + h.isInited + " canUpdate " + h.canUpdate + " canAtk " + h.CanAttack(en) + " avail " + en.IsAvaliable() + " alert " + h.IsTargetInAlertRange(en) + " taunt " + en.tauntCount + "/" + en.actorInfo.taunt + " enabled " + h.enabled + " melee " + h.isMelee);
        }
        Dump("end");
    }

    private void Dump(string what)
    {
        output.WriteLine("== " + what);
        output.WriteLine(city.Screen.Tree());
        lock (errors) output.WriteLine(string.Join("\n", errors.Distinct().Where(e => !e.Contains("isn't found") && !e.Contains("Can't load")).Take(40)));
        errors.Clear();
    }
}
