using UnityEngine;

/// <summary>
/// Where the loaders find their files: the bundles and language texts shipped with the package
/// under streamingAssetsPath, and what the game downloads under persistentDataPath. Paths end
/// with "/" so that callers append the file name directly.
/// </summary>
public class AssetBundlePath : MonoBehaviour
{
    public const string LEVEL_ASSETBUNDLE_PREFIX = "level_";
    public const string MAIN_CITY_UI = "maincityui.unity3d";
    public const string BATTLE_UI = "battleui.unity3d";
    public const string STATIC_DATA_CENTER = "staticdatacenter.unity3d";

    // Panels come from Resources, not from the UI bundles.
    public static bool isLoadUIFromAssetBundle = false;

    public static string GetStreamingAssetsPath()
    {
        return Application.streamingAssetsPath + "/";
    }

    public static string GetStreamingAssetbuddleResourcePath()
    {
        return GetStreamingAssetsPath();
    }

    /// <summary>
    /// The folder for downloaded files, outside the package.
    /// </summary>
    public static string GetOutPackagePath(bool forWWW)
    {
        return Application.persistentDataPath + "/";
    }

    public static string GetSettingAssetPath()
    {
        return Application.streamingAssetsPath + "/setting.txt";
    }

    public static string GetLanguageAssetPath()
    {
        return Application.streamingAssetsPath + "/Language/";
    }
}
