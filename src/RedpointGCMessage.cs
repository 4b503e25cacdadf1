/*
 * Decodes reply 12900 and hands it to RedpointGCHandler.GC_Red_Point when
 * MUtils.ShowGCMessageError returns false for its feedback.
 */
#region 接收消息类

public class RedpointGCMessage : GCMessage
{
	protected override void CollectObservers()
	{
        Register(12900, new SocketCallbackFunc(GC_Red_Point));
	}

	public void GC_Red_Point(MsgReader reader)
	{
		GC_Red_Point_Msg msg = new GC_Red_Point_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			RedpointGCHandler.GC_Red_Point(msg);
		}
	}

}
#endregion
