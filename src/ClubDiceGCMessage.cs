/// <summary>
/// Receives club dice messages. CollectObservers registers one callback per incoming code through
/// base.Register. Each callback builds the matching message object, has it read from the MsgReader,
/// and forwards it to the same-named static method on ClubDiceGCHandler. It forwards only when
/// MUtils.ShowGCMessageError(msg.feedback) returns false; a true result stops the message before
/// the handler. Six of the seven codes are one above a request code in ClubDiceCGMessage, and
/// 0x5234 has no such request.
/// </summary>
public class ClubDiceGCMessage : GCMessage
{
    public ClubDiceGCMessage()
    {
    }

    protected override void CollectObservers()
    {
        // Registration order does not follow code order: 0x5234 is listed second although it is
        // the highest code. A callback method with no Register line here is not attached to any
        // code by this method.
        base.Register(0x5229, new GCMessage.SocketCallbackFunc(this.GC_Club_Enter_Dice));
        base.Register(0x5234, new GCMessage.SocketCallbackFunc(this.GC_Club_Dice_Best));
        base.Register(0x522b, new GCMessage.SocketCallbackFunc(this.GC_Club_Start_Dice));
        base.Register(0x522d, new GCMessage.SocketCallbackFunc(this.GC_Club_Change_Dice));
        base.Register(0x522f, new GCMessage.SocketCallbackFunc(this.GC_Club_Accounts_Dice));
        base.Register(0x5231, new GCMessage.SocketCallbackFunc(this.GC_Club_Dice_Rank));
        base.Register(0x5233, new GCMessage.SocketCallbackFunc(this.GC_Club_Show_Image));
    }

    /// <summary>
    /// 进入公会骰子收到回应
    /// </summary>
    public void GC_Club_Enter_Dice(MsgReader reader)
    {
        GC_Club_Enter_Dice_Msg msg = new GC_Club_Enter_Dice_Msg();
        // feedback is checked only after Read has consumed the reader, so Read always runs even
        // when the message is then dropped.
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback)) 
        {
            ClubDiceGCHandler.GC_Club_Enter_Dice(msg);
        }
    }

    /// <summary>
    /// 最佳骰子点数
    /// </summary>
    public void GC_Club_Dice_Best(MsgReader reader)
    {
        // Arrives on 0x5234, which has no matching request method in ClubDiceCGMessage. It follows
        // the same read, check and forward steps.
        GC_Club_Dice_Best_Msg msg = new GC_Club_Dice_Best_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubDiceGCHandler.GC_Club_Dice_Best(msg);
        }
    }
    /// <summary>
    /// 开始公会骰子回应
    /// </summary>
    public void GC_Club_Start_Dice(MsgReader reader) 
    {
        GC_Club_Start_Dice_Msg msg = new GC_Club_Start_Dice_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback)) 
        {
            ClubDiceGCHandler.GC_Club_Start_Dice(msg);
        }
    }
    /// <summary>
    /// 更换骰子回应
    /// </summary>
    public void GC_Club_Change_Dice(MsgReader reader) 
    {
        GC_Club_Change_Dice_Msg msg = new GC_Club_Change_Dice_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback)) 
        {
            ClubDiceGCHandler.GC_Club_Change_Dice(msg);
        }
    }
    /// <summary>
    /// Same read, check and forward steps as the callbacks above, for code 0x522f.
    /// </summary>
    public void GC_Club_Accounts_Dice(MsgReader reader) 
    {
        GC_Club_Accounts_Dice_Msg msg = new GC_Club_Accounts_Dice_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback)) 
        {
            ClubDiceGCHandler.GC_Club_Accounts_Dice(msg);
        }
    }
    public void GC_Club_Dice_Rank(MsgReader reader) 
    {
        GC_Club_Dice_Rank_Msg msg = new GC_Club_Dice_Rank_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback)) 
        {
            ClubDiceGCHandler.GC_Club_Dice_Rank(msg);
        }
    }
    /// <summary>
    /// Handles code 0x5233, one above the CG_Club_Show_Image request code. The message is forwarded
    /// only when the feedback check returns false.
    /// </summary>
    public void GC_Club_Show_Image(MsgReader reader) 
    {
        GC_Club_Show_Image_Msg msg = new GC_Club_Show_Image_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback)) 
        {
            ClubDiceGCHandler.GC_Club_Show_Image(msg);
        }
    }
}
