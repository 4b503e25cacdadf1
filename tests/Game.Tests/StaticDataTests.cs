using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// The shipped static-data bundle, loaded as the download step loads it: AssetBundleLoader reads the
// file, DownloadManager.InitLocalDataCenter instantiates its main asset and runs InitDataMap.
public class StaticDataTests
{
    private class Runner : MonoBehaviour { }

    private static bool loaded;

    private static void LoadShippedBundle()
    {
        if (loaded)
            return;
        bool done = false;
        Runner runner = new GameObject("StaticDataRunner").AddComponent<Runner>();
        runner.StartCoroutine(AssetBundleLoader.LoadStaticDataCenter(() => done = true));
        for (int i = 0; i < 300 && !done; i++)
            PlayerLoop.RunFrame();
        Assert.NotNull(AssetBundleLoader.staticDataCenterAssetBundle);

        // An inactive holder, so the download state machine (Awake, Start) does not run.
        GameObject holder = new GameObject("DownloadManager");
        holder.SetActive(false);
        DownloadManager manager = holder.AddComponent<DownloadManager>();
        typeof(DownloadManager).GetMethod("InitLocalDataCenter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager, null);
        loaded = true;
    }

    [Fact]
    public void ShippedBundle_LoadsTheRowsTheStartPathReads()
    {
        LoadShippedBundle();

        Assert.Null(AssetBundleLoader.staticDataCenterAssetBundle);
        // The constant row's frame rate (30) turns 45 frames into 1.5 s.
        Assert.Equal(1.5f, StaticDataCenter.GetFrameTime(45), 3);
        // The loading screen after login shows template 10000 and its tip.
        LoadingShowTemplateVO show = LoadingShowTemplateVODataCenter.GetTemplateVO(10000, true);
        Assert.NotNull(LoadingTipsTemplateVODataCenter.GetTemplateVO(show.tipID, true));
        Assert.Equal(100, StaticDataCenter.GetPlayerExpTemplateVO(1).exp);
        // Image tables go into the icon dictionary; card weights become running totals (60, 40 -> 60, 100).
        Assert.Equal("head_101", StaticDataCenter.GetIconImageData(101).imageName);
        Assert.Equal(100, CardTemplateVODataCenter.GetTemplateVO(2).weight);
    }

    [Fact]
    public void GetTemplateVO_MissingId_LogsAnErrorAndReturnsNull()
    {
        LoadShippedBundle();
        List<string> errors = new List<string>();
        Application.LogCallback onLog = (condition, stackTrace, type) =>
        {
            if (type == LogType.Error)
                errors.Add(condition);
        };
        Application.logMessageReceived += onLog;
        try
        {
            Assert.Null(PlayerExpTemplateVODataCenter.GetTemplateVO(999, false));
            Assert.Empty(errors);
            Assert.Null(PlayerExpTemplateVODataCenter.GetTemplateVO(999));
        }
        finally
        {
            Application.logMessageReceived -= onLog;
        }
        Assert.Equal(new[] { "Id=999 isn't found in PlayerExpTemplateVO" }, errors);
    }
}
