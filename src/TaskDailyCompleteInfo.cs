/// <summary>
/// Holds a daily task's completion text and its button text and enabled state.
/// </summary>
public class TaskDailyCompleteInfo
{
	public string completeNum;

	public string btnDesStr;

	public bool btnIsEnabled;
}
