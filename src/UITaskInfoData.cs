/*
 * Pairs a task's server state with its template, sorts tasks, and builds a progress text.
 * CompareTo needs serverData and templetaData set on both items.
 */
using System;

public class UITaskInfoData : System.IComparable 
{
    public TaskInfoData serverData;
    public TaskTemplateVO templetaData;
    public TaskDailyCompleteInfo taskDailyInfo;

    public UITaskInfoData()
    {

    }

    public int CompareTo(object other)
    {
        UITaskInfoData info = (UITaskInfoData) other;
        // The cast above throws for a non-UITaskInfoData argument; a null argument sorts this item
        // after it.
        if (info == null)
        {
            return 1;
        }
        if (info.serverData.taskState == this.serverData.taskState)
        {
            if (info.templetaData.type == this.templetaData.type)
            {
                return -1 * this.serverData.taskId.CompareTo(info.serverData.taskId);
            }
            return this.templetaData.type.CompareTo(info.templetaData.type);
        }
        // Higher taskState sorts first, then lower type, then higher taskId. For example, state 2
        // against 1 gives -1 * 1, so this item comes first.
        return -1 * this.serverData.taskState.CompareTo(info.serverData.taskState);
    }

	public string GetTraceText ()
	{
		string text = string.Empty;
		if (templetaData != null) 
		{
			text += Localization.Get (templetaData.level.ToString ());
		}
		if (serverData != null) 
		{
			string finishConditionText = string.Empty;
			text += finishConditionText;
			if (serverData.taskState != 0) {
				// Progress is appended only for a nonzero state, and it reads templetaData without
				// a null check. A count of 3 with value2 of 5 adds " (3/5)".
				text += string.Format (" ({0}/{1})", serverData.count, templetaData.value2);
			}
		}

		return text;
	}
}
