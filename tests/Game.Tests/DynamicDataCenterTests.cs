using System.Collections.Generic;
using FengBao.Static;
using Xunit;

public class DynamicDataCenterTests
{
    [Fact]
    public void NotifiesSubscribersInOrderUntilRemoved()
    {
        EmDataType type = EmDataType.PLAYER_ALL_TASK;
        List<string> calls = new List<string>();
        DynamicDataCenter.DataReceiveDelegate first = delegate (object[] paras) { calls.Add("first " + paras[0]); };
        DynamicDataCenter.DataReceiveDelegate second = delegate (object[] paras) { calls.Add("second " + paras[0]); };
        DynamicDataCenter.RemoveDataAndRelatedCallBack(type);

        DynamicDataCenter.RequestData(type, first, true);   // nothing stored yet: no call
        DynamicDataCenter.RequestData(type, second, true);
        DynamicDataCenter.ReceiveData(type, 1);
        DynamicDataCenter.RemoveCallBack(type, first);
        DynamicDataCenter.ReceiveData(type, 2);
        DynamicDataCenter.RequestData(type, first, true);   // stored data: called back at once
        DynamicDataCenter.RemoveDataAndRelatedCallBack(type);
        DynamicDataCenter.ReceiveData(type, 3);

        Assert.Equal(new[] { "first 1", "second 1", "second 2", "first 2" }, calls);
    }
}
