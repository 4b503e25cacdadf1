/// <summary>
/// Stores sign-in data on show or update, then re-checks the sign-in red point against the stored
/// state.
/// </summary>
public class SignInGCHandler
{
	public static void GC_Show_SignIn( GC_Show_SignIn_Msg msg )
	{
		SignInLogic.OnSignInDataReceived(msg);
		RedPointManager.GetInstance().SignInCanSign();
	}

	public static void GC_SignIn( GC_SignIn_Msg msg )
	{
		SignInLogic.OnSingInDataUpdated(msg);	
		RedPointManager.GetInstance().SignInCanSign();
	}
}
