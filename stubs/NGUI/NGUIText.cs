// Replaces the NGUI plug-in's NGUIText text helpers: only the stripping of the [rrggbb], [-] and
// [b]-style codes that the game writes into label texts.
using System.Text;

public static class NGUIText
{
	public static string StripSymbols(string text)
	{
		if (string.IsNullOrEmpty(text)) return "";
		StringBuilder sb = new StringBuilder(text.Length);
		for (int i = 0; i < text.Length; i++)
		{
			if (text[i] == '[')
			{
				int end = text.IndexOf(']', i + 1);
				if (end > i && IsSymbol(text.Substring(i + 1, end - i - 1)))
				{
					i = end;
					continue;
				}
			}
			sb.Append(text[i]);
		}
		return sb.ToString();
	}

	static bool IsSymbol(string s)
	{
		switch (s)
		{
			case "-": case "b": case "/b": case "i": case "/i": case "u": case "/u": case "s": case "/s":
			case "sub": case "/sub": case "sup": case "/sup": case "c": case "/c": case "/url":
				return true;
		}
		if (s.StartsWith("url=")) return true;
		if (s.Length != 6 && s.Length != 8) return false;
		foreach (char c in s)
		{
			if (!((c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F'))) return false;
		}
		return true;
	}
}
