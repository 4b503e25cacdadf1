/// <summary>
/// One beast soul the player owns: its template row, the server's count of it, and the key the
/// soul lists sort by.
/// </summary>
public class BeastSoulData
{
    /// <summary>
    /// 兽魂模板
    /// </summary>
    public FlagTemplateVO tmpl;

    /// <summary>
    /// 服务器数据(id, 数量)
    /// </summary>
    public Flag svrData;

    /// <summary>
    /// 排序值: flagLv * 100 + (100 - priority), sorted descending
    /// </summary>
    public int sortValue;
}
