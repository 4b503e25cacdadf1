/// <summary>
/// Plain data record: an icon id and three string fields.
/// </summary>
public struct OriginData
{
	public int iconId;
	public string goTo;
	public string originA;
	public string goToArgument;
}
