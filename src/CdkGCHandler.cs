/*
 * Forwards a CDK redeem response to the CDKError handler of the CDKPanel instance.
 */
using UnityEngine;

public class CdkGCHandler
{
    public CdkGCHandler()
    {
    }

    /// <summary>CDK</summary>
    public static void GC_Draw_Cdk(GC_Draw_Cdk_Msg msg)
    {
        CDKPanel.instance.CDKError(msg);
    }
}
