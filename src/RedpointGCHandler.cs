/// <summary>
/// Passes each server red-point message to the RedPointManager singleton.
/// </summary>
public class RedpointGCHandler
{
    public static void GC_Red_Point(GC_Red_Point_Msg msg)
    {
		RedPointManager.GetInstance().HandleRedPointMessage(msg);
	}
	
}
