/// <summary>
/// The game's debug log, named by `using Debug = StormDebug;` in files that log nothing through it.
/// </summary>
public class StormDebug
{
}
