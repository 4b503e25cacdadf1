/// <summary>
/// A plain holder pairing a name with raw bytes in public mutable fields.
/// </summary>
public class BinaryTextAsset
{
    public string name;
    public byte[] text;
}
