/*
 * Loads the game-update language file into StormLocalization's static asset and initialises it,
 * then checks that the key Retry finds its shipped text and that an unknown key comes back as
 * itself.
 */
using System.IO;
using Xunit;

public class StormLocalizationTests
{
    [Fact]
    public void ShippedTextIsFoundAndAMissingTextGivesItsKey()
    {
        StormLocalization.loadedBinaryTextAsset = new BinaryTextAsset();
        StormLocalization.loadedBinaryTextAsset.text = File.ReadAllBytes(AssetBundlePath.GetLanguageAssetPath() + StormLocalization.GAME_UPDATE_LANGUAGE_FILE + ".txt");
        StormLocalization.InitGameUpdateLanguage();

        Assert.Equal("重试", StormLocalization.GetGULK("Retry"));
        Assert.Equal("NoSuchText", StormLocalization.GetGULK("NoSuchText"));
    }
}
