using Spine;

/// <summary>
/// 邮件
/// </summary>
public class EmailGCHandler
{
    /// <summary>
    /// 邮件列表
    /// </summary>
    public static void GC_Get_Email_List(GC_Get_Email_List_Msg msg)
    {
        // The full list replaces the stored mail; the update reply below changes it in place.
        MailDataCenter.GetMailList(msg);
    }

    /// <summary>
    /// 更新邮件列表
    /// </summary>
    public static void GC_UpDate_Email_List(GC_UpDate_Email_List_Msg msg)
    {
        MailDataCenter.UpdateMailList(msg);
    }

    /// <summary>
    /// 读邮件
    /// </summary>
    public static void GC_Read_Email(GC_Read_Email_Msg msg)
    {
        MailDataCenter.ReadEmail(msg);
    }

    /// <summary>
    /// 领取附件
    /// </summary>
    public static void GC_Receive_Annex(GC_Receive_Annex_Msg msg)
    {
        // The delete reply does nothing here.
        MailDataCenter.ReceiveAnnex(msg);
    }

    /// <summary>
    /// 删除邮件
    /// </summary>
    public static void GC_Delete_Email(GC_Delete_Email_Msg msg)
    {
    }
}
