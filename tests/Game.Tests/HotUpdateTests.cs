/*
 * Tests the client's hot update. Each test restarts the game in a new temporary data folder and
 * sets the login server's hash branch, bundle overrides or app version before any frame runs. It
 * then runs frames until a target button appears. The first test goes on into the city to check
 * that the downloaded bundle is the one the music plays. Dispose stops the boot and resets the
 * player loop, so the next test's restart begins from nothing.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Player;
using UnityEngine;
using Xunit;

// The hot update: the login server's hash list names a bundle whose hash differs from the
// package's; the client downloads it into the persistent folder and loads that copy. Each test
// starts the game afresh, with the login server's resources set before the first frame.
public class HotUpdateTests : IDisposable
{
    private GameBoot boot;
    private Commands screen;
    private string data;

    private void Start(Action<Servers.LoginServer> resources, string until = "ChooseLoginTypePanel/btnQuickLogin")
    {
        Restart.Game();
        // A new folder per test means a downloaded bundle or hash list from an earlier test can't
        // make a file check pass.
        data = Path.Combine(Path.GetTempPath(), "hotupdate-tests-" + Guid.NewGuid().ToString("N"));
        boot = GameBoot.Start(data);
        // Runs before Commands exists and before any frame, so the first hash-list request already
        // sees these values.
        resources(boot.Login);
        screen = new Commands(boot, TextWriter.Null);
        Assert.True(screen.Until(until, 60), screen.Tree());
    }

    private void EnterCity()
    {
        foreach (string path in new[] { "ChooseLoginTypePanel/btnQuickLogin", "GuestRegistNotice/btnContinue", "LoginGamePanel/btnChooseServer", "gridServerArea/1", "gridServerDetail/0", "LoginGamePanel/btnEnterGame" })
        {
            Assert.True(screen.Until(path), path);
            // Waits up to 300 frames for the wait overlay to go before each tap, because the
            // overlay takes every touch.
            for (int i = 0; i < 300 && screen.Find("ForceInputPanel") != null; i++)
                screen.Frames(1);
            UICamera.Click(screen.Find(path));
        }
        Assert.True(screen.Until("MainCityUIPanel(Clone)", 60), screen.Tree());
        // Waits up to 600 frames for the scene load, so the music manager exists when it is read.
        for (int i = 0; i < 600 && LoadingManager.IsLoading(); i++)
            screen.Frames(1);
    }

    [Fact]
    public void ANewerBundleIsDownloadedAndLoadedFromThePersistentFolder()
    {
        Start(login =>
        {
            login.ResourceBranch = "1001";
            login.Updates["bgm_city.unity3d"] = Encoding.UTF8.GetBytes("{\"mainAsset\": {\"clip\": 120}}");
        });
        Assert.True(File.Exists(Path.Combine(data, "bgm_city.unity3d")));
        Assert.StartsWith("<1001>", File.ReadAllText(Path.Combine(data, "AndroidHDmd5.txt")));
        // Only the bundle whose hash changed is fetched; an unchanged bundle stays in the package.
        Assert.False(File.Exists(Path.Combine(data, "sfx_button.unity3d")));

        EnterCity();
        AudioSource music = GameObject.Find("AudioMgrPrefab(Clone)").GetComponent<AudioMgr>().BackGroundAudioMusic;
        Assert.Equal(120f, music.clip.length);
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void AnUnchangedListDownloadsNothing()
    {
        Start(login => login.ResourceBranch = "1000");
        string[] requests;
        // The request list is copied under its lock, so the assertions read a fixed snapshot.
        lock (boot.Login.Requests) requests = boot.Login.Requests.ToArray();
        Assert.Contains(requests, r => r.Contains("md5InfoFile_1000.txt"));
        Assert.DoesNotContain(requests, r => r.StartsWith("/Res/"));
        Assert.False(File.Exists(Path.Combine(data, "bgm_city.unity3d")));
    }

    [Fact]
    public void ANewerAppVersionStopsAtTheUpgradePrompt()
    {
        Start(login => login.AppVersion = "2.6.0", "UIUpdateVersionPanel(Clone)/OKBtn");
        // The zero time scale means the game is paused under the prompt, so the 30 frames below
        // never reach the login panel.
        Assert.Equal(StormLocalization.GetGULK("UpdateVersion_Wifi_Des"), screen.Find("UIUpdateVersionPanel(Clone)/scrollviewTexture/logText").GetComponent<UILabel>().text);
        Assert.Equal(0f, Time.timeScale);
        screen.Frames(30);
        Assert.Null(screen.Find("ChooseLoginTypePanel"));
    }

    public void Dispose()
    {
        // boot is null if Start failed before the boot started.
        boot?.Stop();
        PlayerLoop.Reset();
    }
}
