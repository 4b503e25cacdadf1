// Replaces the NGUI plug-in's ByteReader: reads text bytes line by line; ReadDictionary takes
// "key = value" lines, split at the first '=' and trimmed. Empty lines, lines without '=' and
// "//" comments are skipped; "\n" in a value becomes a line break.
using System.Collections.Generic;
using System.Text;

public class ByteReader
{
	readonly string[] mLines;
	int mLine = 0;

	public ByteReader(byte[] bytes)
	{
		string text = bytes != null ? Encoding.UTF8.GetString(bytes) : "";
		if (text.Length > 0 && text[0] == '\uFEFF') text = text.Substring(1);
		mLines = text.Split('\n');
	}

	bool canRead { get { return mLine < mLines.Length; } }

	string ReadLine()
	{
		if (!canRead) return null;
		return mLines[mLine++].TrimEnd('\r');
	}

	public Dictionary<string, string> ReadDictionary()
	{
		Dictionary<string, string> dict = new Dictionary<string, string>();
		while (canRead)
		{
			string line = ReadLine();
			if (line.TrimStart().StartsWith("//")) continue;
			int eq = line.IndexOf('=');
			if (eq < 0) continue;
			string key = line.Substring(0, eq).Trim();
			if (key.Length == 0) continue;
			dict[key] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
		}
		return dict;
	}
}
