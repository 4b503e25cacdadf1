/// <summary>
/// Reads the 10501 reply to a code request and passes it to CdkGCHandler only when
/// MUtils.ShowGCMessageError returns false.
/// </summary>
public class CdkGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        Register(10501, GC_Draw_Cdk);
    }

    public void GC_Draw_Cdk(MsgReader reader)
    {
        GC_Draw_Cdk_Msg resp = new GC_Draw_Cdk_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            CdkGCHandler.GC_Draw_Cdk(resp);

        }

    }

}
