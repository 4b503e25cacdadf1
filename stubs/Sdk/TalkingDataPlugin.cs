// Stand-in for the TalkingData game-analytics plug-in: sessions are not reported anywhere.
// Called members only.
public static class TalkingDataPlugin
{
	public static void SessionStarted(string appKey, string channelId)
	{
	}
}
