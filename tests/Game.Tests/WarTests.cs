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
        UIPanelManagerMainCity.GetInstance().OpenPanel("FbLevelUIPanel");
        city.Screen.Frames(90);
        city.Click("FbLevelMap/wave1");
        city.Screen.Frames(30);
        output.WriteLine(city.Screen.Tree());
        city.Click("objPT/ptChallengeBtn");
        city.Screen.Frames(300);
        output.WriteLine(city.Screen.Tree());
        lock (errors) output.WriteLine(string.Join("\n", errors.Take(10)));
    }
}
