/// <summary>
/// 首充状态
/// </summary>
public enum emFirstCharge
{
    IN_CHARGE_STATUS = 1, //已充值
    GET_ED_STATUS = 2, //已领取
}
