/// <summary>
/// Club score reward states, numbered 0 to 2 from UnReach to Finished.
/// </summary>
public enum ClubScoreRewardState {
	UnReach = 0,
	Reached = 1,
	Finished = 2,
}
