/// <summary>
/// 招募类型
/// </summary>
public enum UIRecruitUserType
{
    /// <summary>
    /// Numbering starts at 1, so the default value 0 matches no member.
    /// </summary>
    ERecruitSigle_Item = 1,
    ERecruitTen_Item = 2,
    ERecruitSigle_Diamond = 3,
    ERecruitTen_Diamond = 4,
}
