/// <summary>
/// 装配界面左侧可强化饰品列表的数据
/// </summary>
public class OrnamentRoleInfoItemData : System.IComparable
{
    public RoleInfo data;   //饰品
    public OrnamentsTemplateVO ornamentChipsTemVO;  //碎片部分数据
    /// <summary>
    /// Sorts by data.type ascending, then by data.lv descending, so of two same-type entries with
    /// lv 5 and 3, the lv 5 one comes first. obj must be this class, or the cast throws.
    /// </summary>
    public int CompareTo(object obj)
    {
        OrnamentRoleInfoItemData Parameter = (OrnamentRoleInfoItemData)obj;
        if (data.type != Parameter.data.type)
        {
            return data.type.CompareTo(Parameter.data.type);
        }
        else
        {
            if (data.lv != Parameter.data.lv)
            {
                return -1 * data.lv.CompareTo(Parameter.data.lv);
            }
        }
        return 0;
    }
}
