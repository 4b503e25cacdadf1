/// <summary>
/// BrilaNoPay app and shop IDs plus the charge notify path suffix.
/// </summary>
public static class BrilaNoPayConfig {
    public static string appid = "YOUR_BRILANO_APP_ID";
    public static string shopid = "YOUR_BRILANO_SHOP_ID";
    public static string chargeMethod = "chargeJshy.py";
}
