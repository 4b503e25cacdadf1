/// <summary>
/// Function ids of the newFunction table that the code names here.
/// </summary>
public class NewFunctionDataCenter
{
    public enum FunctionEnum
    {
        // Buying diamonds: the recharge function.
        FUNCTION_WELFARE = EmFunctionID.Recharge,
    }
}
