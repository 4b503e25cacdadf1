/// <summary>
/// Decodes artifact replies and hands each one to ArtifactGCHandler. CollectObservers binds ten ids
/// to the readers below. Every reader builds its message type, reads it from the MsgReader, and
/// calls the handler only when MUtils.ShowGCMessageError reports false for the feedback. A rejected
/// reply stops at the check with no further action.
/// </summary>
public class ArtifactGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        // Ids 14200 and 14201 answer no request in ArtifactCGMessage. The other eight ids are each
        // one above the request they reply to, for example equip 14202 to 14203.
        Register(14200, GC_Show_Artifact_List);
        Register(14201, GC_UpDate_Artifact_List);
        Register(14203, GC_Equip_Artifact);
        // The strengthen reply keeps the 11000-range id and pairs with the 11017 request rather
        // than with the 14200 block.
        Register(11018, GC_Streng_Artifact);
        Register(14205, GC_Quick_Streng_Artifact);
        Register(14207, GC_Advance_Artifact);
        Register(14209, GC_Succinct_Artifact);
        Register(14211, GC_Transmit_Artifact);
        Register(14213, GC_Resolve_Artifact);
        Register(14217, GC_Automatic_Streng_Artifact);
    }

    public void GC_Show_Artifact_List(MsgReader reader)
    {
        GC_Show_Artifact_List_Msg resp = new GC_Show_Artifact_List_Msg();
        resp.Read(reader);
        // When the feedback check returns true, the list is not passed on and the method returns.
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            ArtifactGCHandler.GC_Show_Artifact_List(resp);

        }

    }
    /// <summary>
    /// The list update (14201) is handled apart from the full list (14200), and each goes to its
    /// own ArtifactGCHandler method.
    /// </summary>
    public void GC_UpDate_Artifact_List(MsgReader reader)
    {
        GC_UpDate_Artifact_List_Msg resp = new GC_UpDate_Artifact_List_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            ArtifactGCHandler.GC_UpDate_Artifact_List(resp);

        }
    }

    public void GC_Equip_Artifact(MsgReader reader)
    {
        GC_Equip_Artifact_Msg resp = new GC_Equip_Artifact_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            ArtifactGCHandler.GC_Equip_Artifact(resp);

        }

    }

    /// <summary>
    /// Plain strengthen and quick strengthen use separate message types and separate handler
    /// methods.
    /// </summary>
    public void GC_Streng_Artifact(MsgReader reader)
    {
        GC_Streng_Artifact_Msg resp = new GC_Streng_Artifact_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            ArtifactGCHandler.GC_Streng_Artifact(resp);

        }
    }

    public void GC_Quick_Streng_Artifact(MsgReader reader)
    {
        GC_Quick_Streng_Artifact_Msg resp = new GC_Quick_Streng_Artifact_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            ArtifactGCHandler.GC_Quick_Streng_Artifact(resp);

        }

    }

    public void GC_Advance_Artifact(MsgReader reader)
    {
        GC_Advance_Artifact_Msg resp = new GC_Advance_Artifact_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            ArtifactGCHandler.GC_Advance_Artifact(resp);

        }
    }
    public void GC_Succinct_Artifact(MsgReader reader)
    {
        GC_Succinct_Artifact_Msg resp = new GC_Succinct_Artifact_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            ArtifactGCHandler.GC_Succinct_Artifact(resp);

        }

    }

    public void GC_Transmit_Artifact(MsgReader reader)
    {
        GC_Transmit_Artifact_Msg resp = new GC_Transmit_Artifact_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            ArtifactGCHandler.GC_Transmit_Artifact(resp);

        }

    }

    public void GC_Resolve_Artifact(MsgReader reader)
    {
        GC_Resolve_Artifact_Msg resp = new GC_Resolve_Artifact_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            ArtifactGCHandler.GC_Resolve_Artifact(resp);

        }

    }
    /// <summary>
    /// Answers the automatic strengthen request 14216 with id 14217.
    /// </summary>
    public void GC_Automatic_Streng_Artifact(MsgReader reader)
    {
        GC_Automatic_Streng_Artifact_Msg resp = new GC_Automatic_Streng_Artifact_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            ArtifactGCHandler.GC_Automatic_Streng_Artifact(resp);

        }

    }

}
