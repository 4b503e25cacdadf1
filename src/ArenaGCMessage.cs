/// <summary>
/// Routes arena replies to ArenaGCHandler. CollectObservers registers five ids, and each reader
/// builds its message from the MsgReader. It forwards the message only when
/// MUtils.ShowGCMessageError returns false for its feedback.
/// </summary>
public class ArenaGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        // Each id is one above the ArenaCGMessage request it answers: 10100 to 10101, 10102 to
        // 10103, 10104 to 10105 and 10107 to 10108. The 10109 challenge is answered by 10110,
        // which is read as arena history.
        Register(10101, GC_Show_Arena);
        Register(10103, GC_Show_RoleHero);
        Register(10105, GC_Select_RoleHero);
        Register(10108, GC_Arena_Embattle_Hero);
        Register(10110, GC_Arena_History);

    }

    public void GC_Show_Arena(MsgReader reader)
    {
        GC_Show_Arena_Msg resp = new GC_Show_Arena_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            ArenaGCHandler.GC_Show_Arena(resp);

        }

    }

    public void GC_Show_RoleHero(MsgReader reader)
    {
        GC_Show_RoleHero_Msg resp = new GC_Show_RoleHero_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            ArenaGCHandler.GC_Show_RoleHero(resp);

        }

    }

    public void GC_Select_RoleHero(MsgReader reader)
    {
        GC_Select_RoleHero_Msg resp = new GC_Select_RoleHero_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            ArenaGCHandler.GC_Select_RoleHero(resp);

        }

    }

    public void GC_Arena_Embattle_Hero(MsgReader reader)
    {
        GC_Arena_Embattle_Hero_Msg resp = new GC_Arena_Embattle_Hero_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            ArenaGCHandler.GC_Arena_Embattle_Hero(resp);

        }

    }

    /// <summary>
    /// The reply to a challenge request (10110) is decoded as a history message, not as a separate
    /// challenge type.
    /// </summary>
    public void GC_Arena_History(MsgReader reader)
    {
        GC_Arena_History_Msg resp = new GC_Arena_History_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            ArenaGCHandler.GC_Arena_History(resp);

        }

    }

}
