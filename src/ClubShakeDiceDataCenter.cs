/*
 * Holds the club dice game state. SetShakeDiceInfo stores the full snapshot, and the start, change
 * and settle messages then patch fields of that same object, so the snapshot must arrive first.
 * Each of these dice messages copies imageCount into preShakeDiceCount. When UIClubShakeCubePanel
 * is open it is told to begin or end showing the result, and listeners are notified under
 * ShakeData.
 */
using UnityEngine;

public class ClubShakeDiceDataCenter : MonoBehaviour {
	
	public static GC_Club_Enter_Dice_Msg shakeDiceData;
	/// <summary>
	/// Last imageCount received, set together with shakeDiceData.imageCount by each dice message.
	/// </summary>
	public static int preShakeDiceCount;
	public static GC_Club_Dice_Best_Msg shakeDiceBestPlayerData;
	
	public static void SetShakeDiceInfo(GC_Club_Enter_Dice_Msg msg)
	{
		shakeDiceData = msg;
		preShakeDiceCount = msg.imageCount;
		DynamicDataCenter.ReceiveData(EmDataType.ShakeData, msg);
	}

	public static void SetShakeDiceBestPlayerInfo(GC_Club_Dice_Best_Msg msg)
	{
		shakeDiceBestPlayerData = msg;
		DynamicDataCenter.ReceiveData(EmDataType.ShakeBestPlayer, msg);
	}
	
	public static void UpdateShakeOneTimesInfo(GC_Club_Start_Dice_Msg msg)
	{
		shakeDiceData.gameStatus = msg.gameStatus;
		shakeDiceData.gameTimes = msg.gameTimes;
		shakeDiceData.imageCount = msg.imageCount;
		if (UIClubShakeCubePanel.Instance != null)
			UIClubShakeCubePanel.Instance.ShowShakeResultBegin(false, false);
		preShakeDiceCount = msg.imageCount;
		DynamicDataCenter.ReceiveData(EmDataType.ShakeData, msg);
	}
	
	public static void UpdateChangeOneTimesInfo(GC_Club_Change_Dice_Msg msg)
	{
		shakeDiceData.changeShakeTimes = msg.changeShakeTimes;
		shakeDiceData.payChangeShakeTimes = msg.payChangeShakeTimes;
		shakeDiceData.imageCount = msg.imageCount;
		if (UIClubShakeCubePanel.Instance != null)
			UIClubShakeCubePanel.Instance.ShowShakeResultBegin(true, false);
		preShakeDiceCount = msg.imageCount;
		DynamicDataCenter.ReceiveData(EmDataType.ShakeData, msg);
	}

	public static void UpdateCompleteOneTimesInfo(GC_Club_Accounts_Dice_Msg msg)
	{
		shakeDiceData.gameStatus = msg.gameStatus;
		shakeDiceData.imageCount = msg.imageCount;
		// Settling a round resets the paid change count to 0.
		shakeDiceData.payChangeShakeTimes = 0;
		preShakeDiceCount = msg.imageCount;
		if (UIClubShakeCubePanel.Instance != null)
			UIClubShakeCubePanel.Instance.ShowShakeResultEnd();
		DynamicDataCenter.ReceiveData(EmDataType.ShakeData, msg);
	}

	public static void RemoveAllData() 
	{
		shakeDiceData = null;
		preShakeDiceCount = 0;
		shakeDiceBestPlayerData = null;
		
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ShakeData);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ShakeBestPlayer);
	}
}
