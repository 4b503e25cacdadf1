/*
 * Holds static exchange-activity state: an entry list, an open flag and two time values.
 */
using System.Collections.Generic;

public class ActivityDataCenter {

    public static float GetExchangeDataServerTime;

    public static List<ExchangeInfo> HaveExchangeList = new List<ExchangeInfo>();
    public static int lastTime = 0;
    public static bool IsExchangeOpen = false;

}
