// Stand-in for the Reyun tracking SDK (install, account, role and payment analytics): nothing is
// reported anywhere. Called members only.
public static class ReyunUtil
{
	public static void Init(string channelId)
	{
	}

	public static void RegisterAccount(string accountId)
	{
	}

	public static void LoginAccount(string accountId)
	{
	}

	public static void CreateRole()
	{
	}

	public static void StartPayment(string orderId, float amount)
	{
	}
}
