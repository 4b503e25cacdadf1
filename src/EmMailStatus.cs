/// <summary>
/// 邮件状态
/// </summary>
public enum EmMailStatus
{
    UNREAD = 0, //未读
    READ = 1, //已读
    ACQUIRED = 2, //已领取
}
