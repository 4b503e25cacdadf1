// Replaces the NGUI plug-in's UISpriteData: one sprite's name, size and borders in its atlas.
[System.Serializable]
public class UISpriteData
{
	public string name = "Sprite";
	public int width = 0;
	public int height = 0;
	public int borderLeft = 0;
	public int borderRight = 0;
	public int borderTop = 0;
	public int borderBottom = 0;
}
