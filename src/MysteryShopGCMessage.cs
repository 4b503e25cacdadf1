/*
 * Binds reply ids 12102, 12103 and 12105 to methods that decode the bytes with Read. Each method
 * forwards to MysteryShopGCHandler only when MUtils.ShowGCMessageError returns false for the
 * feedback field.
 */
#region 接收消息类

public class MysteryShopGCMessage : GCMessage
{
	protected override void CollectObservers()
	{
        // 12102 and 12103 come after the two requests 12100 and 12101. 12105 is the 12104 buy
        // request id plus one.
        Register(12102, new SocketCallbackFunc(GC_Show_MysteryShop));
		Register(12103, new SocketCallbackFunc(GC_MysteryShop_List));
		Register(12105, new SocketCallbackFunc(GC_Buy_MysteryShop));
	}

	public void GC_Show_MysteryShop(MsgReader reader)
	{
		GC_Show_MysteryShop_Msg msg = new GC_Show_MysteryShop_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			MysteryShopGCHandler.GC_Show_MysteryShop(msg);
		}
	}

	public void GC_MysteryShop_List(MsgReader reader)
	{
		GC_MysteryShop_List_Msg msg = new GC_MysteryShop_List_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			MysteryShopGCHandler.GC_MysteryShop_List(msg);
		}
	}

	public void GC_Buy_MysteryShop(MsgReader reader)
	{
		GC_Buy_MysteryShop_Msg msg = new GC_Buy_MysteryShop_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			MysteryShopGCHandler.GC_Buy_MysteryShop(msg);
		}
	}

}
#endregion
