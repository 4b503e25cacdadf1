using System;
using System.IO;
using Player;
using Servers.Game;
using UnityEngine;
using Xunit;

// The fixture of every job's tests: the game booted as the player boots it and a guest in the main
// city, once per test class (the game keeps its state in statics, as on a phone).
public class InCity : IDisposable
{
    public readonly GameBoot Boot;
    public readonly Commands Screen;

    /// <summary>The guest's role on the game server.</summary>
    public Role Role => Boot.Game.Role;

    public InCity()
    {
        Restart.Game();
        Boot = GameBoot.Start(Path.Combine(Path.GetTempPath(), "city-tests-" + Guid.NewGuid().ToString("N")));
        Screen = new Commands(Boot, TextWriter.Null);
        Click("ChooseLoginTypePanel/btnQuickLogin");
        Click("GuestRegistNotice/btnContinue");
        Click("LoginGamePanel/btnChooseServer");
        Click("gridServerArea/1");
        Click("gridServerDetail/0");
        Click("LoginGamePanel/btnEnterGame");
        Assert.True(Screen.Until("MainCityUIPanel", 60), Screen.Tree());
        Until(() => !LoadingManager.IsLoading());
        Idle();
    }

    /// <summary>A tap as a player makes it: once the object is on screen and the wait overlay, which takes every touch, is gone.</summary>
    public void Click(string path)
    {
        Assert.True(Screen.Until(path), path + " is not on screen:\n" + Screen.Tree());
        Idle();
        UICamera.Click(Screen.Find(path));
    }

    /// <summary>Runs frames until the wait overlay (a request on its way) is gone.</summary>
    public void Idle() => Until(() => Screen.Find("ForceInputPanel") == null);

    /// <summary>Runs frames until the condition holds, at most 20 seconds of game time and 20 of real time (a loaded machine's servers answer slower).</summary>
    public void Until(Func<bool> condition)
    {
        var clock = System.Diagnostics.Stopwatch.StartNew();
        for (int i = 0; (i < 600 || clock.Elapsed.TotalSeconds < 20) && !condition(); i++)
            Screen.Frames(1);
        Assert.True(condition(), Screen.Tree());
    }

    /// <summary>The text of a label on screen.</summary>
    public string Text(string path)
    {
        Assert.True(Screen.Until(path), path + " is not on screen:\n" + Screen.Tree());
        return Screen.Find(path).GetComponent<UILabel>().text;
    }

    public void Dispose()
    {
        Boot.Stop();
        PlayerLoop.Reset();
    }
}
