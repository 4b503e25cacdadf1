/// <summary>
/// Base class for FIXIDIMAGE, HeadIconImageData, IconImageData and OtherImageData, with an int
/// imageID and the atlasName and imageName strings.
/// </summary>
public class ImageResData
{
    public int imageID;

    public string atlasName;

    public string imageName;
}
