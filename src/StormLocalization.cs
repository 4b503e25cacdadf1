using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The game's text table: text ids to the texts of the current language. The texts ship as
/// language files under AssetBundlePath.GetLanguageAssetPath(), one "key = value" per line.
/// The small game-update table (loading, update and exit dialogs) is loaded first and read by
/// GetGULK; the main table is loaded with the static data and read by Get. An id with no text
/// gives the id itself.
/// </summary>
public class StormLocalization
{
    public const string LANGUAGE_FILE = "SimplifiedChinese";
    public const string GAME_UPDATE_LANGUAGE_FILE = "GameUpdateLanguage";
    public const string GAME_AGREEMENT_LEFT_FILE = "GameAgreementLeft";
    public const string GAME_AGREEMENT_RIGHT_FILE = "GameAgreementRight";

    private static StormLocalization instance;

    /// <summary>
    /// Set by AssetBundleLoader.LoadLanguage to the file it read last.
    /// </summary>
    public static BinaryTextAsset loadedBinaryTextAsset;

    private static Dictionary<string, string> languageTexts = new Dictionary<string, string>();
    private static Dictionary<string, string> gameUpdateLanguageTexts = new Dictionary<string, string>();

    private static List<BinaryTextAsset> gameAgreementLeftAssets = new List<BinaryTextAsset>();
    private static List<BinaryTextAsset> gameAgreementRightAssets = new List<BinaryTextAsset>();
    private static string gameAgreementLeft = string.Empty;
    private static string gameAgreementRight = string.Empty;

    public static StormLocalization GetInstance()
    {
        if (instance == null)
        {
            instance = new StormLocalization();
        }
        return instance;
    }

    public void LoadLanguageAsset(StateChangeCallBack callBack)
    {
        AssetBundleLoader.GetInstance().StartCoroutine(AssetBundleLoader.GetInstance().LoadLanguage(LANGUAGE_FILE, callBack));
    }

    public void LoadGameUpdateLanguageAsset(StateChangeCallBack callBack)
    {
        AssetBundleLoader.GetInstance().StartCoroutine(AssetBundleLoader.GetInstance().LoadLanguage(GAME_UPDATE_LANGUAGE_FILE, callBack));
    }

    public void LoadGameAgreementLeftAsset(StateChangeCallBack callBack)
    {
        AssetBundleLoader.GetInstance().StartCoroutine(LoadAgreement(GAME_AGREEMENT_LEFT_FILE, gameAgreementLeftAssets, callBack));
    }

    public void LoadGameAgreementRightAsset(StateChangeCallBack callBack)
    {
        AssetBundleLoader.GetInstance().StartCoroutine(LoadAgreement(GAME_AGREEMENT_RIGHT_FILE, gameAgreementRightAssets, callBack));
    }

    private IEnumerator LoadAgreement(string fileName, List<BinaryTextAsset> assets, StateChangeCallBack callBack)
    {
        assets.Clear();
        yield return AssetBundleLoader.GetInstance().LoadLAgreenment(fileName, assets);
        if (callBack != null)
        {
            callBack();
        }
    }

    /// <summary>
    /// Reads the main table from the file loaded last. A failed load leaves the previous file in
    /// loadedBinaryTextAsset, and nothing at all before the first load.
    /// </summary>
    public static void Init()
    {
        if (loadedBinaryTextAsset != null)
        {
            languageTexts = new ByteReader(loadedBinaryTextAsset.text).ReadDictionary();
            Localization.Load(languageTexts);
        }
    }

    public static void InitGameUpdateLanguage()
    {
        if (loadedBinaryTextAsset != null)
        {
            gameUpdateLanguageTexts = new ByteReader(loadedBinaryTextAsset.text).ReadDictionary();
        }
    }

    public static void InitGameAgreementLeft()
    {
        gameAgreementLeft = ReadText(gameAgreementLeftAssets);
    }

    public static void InitGameAgreementRight()
    {
        gameAgreementRight = ReadText(gameAgreementRightAssets);
    }

    private static string ReadText(List<BinaryTextAsset> assets)
    {
        return assets.Count > 0 ? System.Text.Encoding.UTF8.GetString(assets[0].text) : string.Empty;
    }

    public static string Get(string key)
    {
        return Find(languageTexts, key);
    }

    public static string Get(string key, params object[] args)
    {
        return string.Format(Get(key), args);
    }

    /// <summary>
    /// A text of the game-update table.
    /// </summary>
    public static string GetGULK(string key)
    {
        return Find(gameUpdateLanguageTexts, key);
    }

    private static string Find(Dictionary<string, string> texts, string key)
    {
        string text;
        if (key != null && texts.TryGetValue(key, out text))
        {
            return text;
        }
        return key;
    }
}
